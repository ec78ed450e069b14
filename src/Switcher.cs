/*
 * A pressure switch stepped on by objects tagged Player or Box. Pressing turns triggers on
 * immediately and delayTriggers after triggerDelay. With resetTime above zero, every contact
 * restarts a release countdown with ticking sounds, and release turns both lists off. With
 * resetTime zero, only ResetState releases it.
 */
using UnityEngine;

public class Switcher : EgoObject {

	public Sprite release;
	public Sprite pressed;
	public float resetTime;
	public TriggerObject[] triggers;
	public TriggerObject[] delayTriggers;
	public float triggerDelay;

	public AudioClip tickSlow;
	public AudioClip tickFast;
	public AudioClip tickTimeOut;
	public AudioClip pressAudio;

	private int tickIndex;
	/// <summary>
	/// Countdown ticks play only when resetTime exceeds this many seconds.
	/// </summary>
	private const float playTickLimit = 1.0f;
	private SpriteRenderer sprite;
	private bool isPressed;
	private bool isTriggerIn;

	private string[] triggerTags = new string[]{"Player","Box"};
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
	}

	public override void ResetState ()
	{
		base.ResetState ();
		OnReleased();
	}

	void OnTriggerStay2D(Collider2D coll){
		// Any collider still touching pushes the release back, so release comes resetTime after
		// the last contact.
		InvokeToRelease();
	}

	void OnTriggerExit2D(Collider2D coll){
	}

	void OnTriggerEnter2D(Collider2D coll){
		InvokeToRelease();
		// Already pressed, or an untagged collider: the countdown restarts but nothing new is
		// pressed.
		if(!isPressed && System.Array.IndexOf(triggerTags,coll.tag) != -1){
			//被踩
			if(pressAudio != null){
				Ego.PlayAudio(pressAudio);
			}
			OnPressed();
		}
	}

	/// <summary>
	/// 被按下
	/// </summary>
	void OnPressed(){
		if(isPressed){
			return;	
		}
		isPressed = true;
		Marked();
		PlayTrigger();
		
		if(triggerDelay > 0){
			CancelInvoke("PlayDelayTrigger");
			// A second press before the delay ends replaces the pending delayed trigger rather
			// than adding one.
			Invoke("PlayDelayTrigger",triggerDelay);
		}else{
			PlayDelayTrigger();
		}

		sprite.sprite = pressed;
	}

	void InvokeToRelease(){
		if(resetTime > 0){
			CancelInvoke("OnReleased");
			Invoke("OnReleased",resetTime);
			// Ticking starts slow and turns fast at half the countdown. With resetTime 4, it is
			// slow for 2 s, fast for 2 s, then the timeout sound plays.
			TickChangeToSlow();
			CancelInvoke("TickChangeToFast");
			Invoke("TickChangeToFast",resetTime / 2);
		}
	}

	void TickChangeToSlow(){
		tickIndex = 1;
		CheckPlayTickAudio();
	}

	void TickChangeToFast(){
		tickIndex = 2;
		CheckPlayTickAudio();
	}

	/// <summary>
	/// 按钮释放
	/// </summary>
	void OnReleased(){
		if(!isPressed){
			// Ticks started by a contact that did not press the switch stop here.
			CancelInvoke();
			return;
		}
		isPressed = false;
		sprite.sprite = release;
		
		CloseTrigger();
		CloseDelayTrigger();

		tickIndex = 3;
		CheckPlayTickAudio();

		// Also cancels ticking and any delayed trigger that has not fired yet.
		CancelInvoke();
	}

	void PlayTrigger(){
		OnObjectTrigger(triggers,true);
	}

	void CloseTrigger(){
		OnObjectTrigger(triggers,false);
	}

	void PlayDelayTrigger(){
		OnObjectTrigger(delayTriggers,true);
	}

	void CloseDelayTrigger(){
		OnObjectTrigger(delayTriggers,false);
	}

	void OnObjectTrigger(TriggerObject[] triggers,bool turnOn){
		for(int i = 0;i < triggers.Length;i ++){
			TriggerObject trigger = triggers[i];		
			if(turnOn){
				trigger.TurnOn();
			}else{
				trigger.TurnOff();
			}
		}
	}

	void CheckPlayTickAudio(){
		if(resetTime > playTickLimit){
			if(tickIndex == 1){
				CancelInvoke("PlayTickFast");
				// The IsInvoking check keeps repeated contacts from restarting the tick rhythm.
				if(!IsInvoking("PlayTickSlow")){
					InvokeRepeating("PlayTickSlow",0.3f,0.65f);
				}
			}else if(tickIndex == 2){
				CancelInvoke("PlayTickSlow");
				if(!IsInvoking("PlayTickFast")){
					InvokeRepeating("PlayTickFast",0.1f,0.4f);
				}
			}else{
				CancelInvoke("PlayTickFast");
				CancelInvoke("PlayTickSlow");
				Ego.PlayAudio(tickTimeOut);
			}
		}
	}


	void PlayTickSlow(){
		Ego.PlayAudio(tickSlow);
	}
	void PlayTickFast(){
		Ego.PlayAudio(tickFast);
	}
	
}
