/*
 * An enemy the player defeats by treading on it treadTime times. Each tread can push the player
 * up, plays a sound, calls Marked and recolours the sprite from treadColor. On the last tread the
 * child Enemy hurt areas are disabled, the death tween plays and linked triggers are switched.
 * ResetState brings it back alive, and DisAppearComplete hides the object.
 */
using UnityEngine;

public class NormalEnemy : TriggerObject {

	public bool playTriggerWhenAlive = true;
	public bool playTriggerWhenDead = true;
	public int treadTime = 1;
	public AudioClip clip;
	public bool sendForceWhenKill = true;
	public TriggerObject[] triggers;
	
	public bool reverseTurn;
	public Color[] treadColor;
	
	/// <summary>
	/// Push of 500 on y applied through Player.AddForce on each tread.
	/// </summary>
	private Vector2 force = new Vector2(0, 500);
	
	private MovieClip normal;
	private TweenDisAppear dead;
	private EnableChildren enableChildren;
	
	private int curTreadTime;

	void Awake () {
		normal = GetComponent<MovieClip> ();
		dead = GetComponent<TweenDisAppear> ();
		enableChildren = GetComponent<EnableChildren> ();
	}
	
	void Start () {

	}
	
	void Update () {
	}
	
	public override void ResetState(){
		base.ResetState ();
		this.enabled = true;
		gameObject.SetActive (true);
		// SetAlive zeroes the tread count and restarts the animation before the hurt areas are
		// enabled again.
		SetAlive ();
		SetHurtAreaEnable (true);
	}

	void EnemyBeKilled(Player player){
		if (sendForceWhenKill && player) {
			player.AddForce(force);
		}
		if (clip) {
			Ego.PlayAudio (clip);
		}
		Marked ();
		
		curTreadTime++;
		UpdateColor ();
		// With treadTime 3, the first two treads only recolour and the third kills; a treadTime of
		// 0 or 1 kills on the first tread.
		if (curTreadTime >= treadTime) {
			SetHurtAreaEnable(false);
			this.enabled = false;
			SetKilled();
		}
	}
	
	void TransformRun(){
		normal.Play ();
	}
	
	void TransformPause(){
		normal.Pause (0);
	}
	
	void SetKilled(){
		normal.Pause (-1);

		dead.ResetState (false);
		dead.Play ();
		
		enableChildren.TurnOff ();
		
		if (playTriggerWhenDead) {
			PlayTriggers (false);
		}
	}

	void SetAlive(){
		curTreadTime = 0;
		
		normal.Play ();
		dead.ResetState (false);
		dead.Stop ();
		
		enableChildren.TurnOn ();

		if (playTriggerWhenAlive) {
			PlayTriggers (true);
		}
		
		UpdateColor ();
	}
	
	void DisAppearComplete(){
		DestroySelf ();
	}
	
	private void UpdateColor(){
		// Colors are indexed by tread count; with fewer colors than treads, the last color that
		// was set stays.
		if (curTreadTime < treadColor.Length) {
			normal.SpriteColor = treadColor[curTreadTime];
		}
	}
	
	private void SetHurtAreaEnable(bool value){
		Enemy[] enemys = GetComponentsInChildren<Enemy>();
		foreach (Enemy one in enemys) {
			one.enabled = value;
		}
	}
	
	private void PlayTriggers(bool alive){
		// reverseTurn flips the mapping, so triggers are off while the enemy lives and on after it
		// dies.
		bool on = reverseTurn ? !alive : alive;
		
		foreach (TriggerObject trigger in triggers) {
			if (on) {
				trigger.TurnOn ();
			} else {
				trigger.TurnOff ();
			}
		}
	}
	
	private void DestroySelf(){
		gameObject.SetActive (false);
	}
}
