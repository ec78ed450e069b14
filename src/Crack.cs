/*
 * A platform that crumbles after the player lands on it. The first player collision while off
 * switches it on and starts the shake; crackTime seconds later SetCrack stops shaking, disables
 * the colliders, plays the disappear tween and sound, and notes the time. FixedUpdate switches it
 * off once resetTimeWhenCrack has passed, and TurnOff restores it. With both at 2, it falls 2 s
 * after landing and returns 4 s after.
 */
using UnityEngine;

public class Crack : TriggerObject {

		public float crackTime = 2;
		float lastTime;
		bool isCrack;
		public AudioClip fallSnd;
		public float resetTimeWhenCrack = 2;
		private BoxCollider2D[] childrenCollider;
		private Shake shake;
		private TweenDisAppear disappear;

		// Use this for initialization
		void Start () {
				childrenCollider = gameObject.GetComponentsInChildren<BoxCollider2D>();
				shake = gameObject.GetComponentInChildren<Shake>();
				disappear = GetComponentInChildren<TweenDisAppear>();
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void FixedUpdate() {
				// isCrack gates the timer, so lastTime only counts from the moment it cracked.
				if(isCrack && Time.time -lastTime >= resetTimeWhenCrack) {
						TurnOff();
				}
		}

		void OnCollisionEnter2D(Collision2D col) {
				if(!isTurnOn && col.collider.CompareTag("Player")) {
						TurnOn();
				}
		}

		public override void TurnOn ()
		{
				base.TurnOn ();
				shake.enabled = true;
				Invoke ("SetCrack", crackTime);
		}

		public override void TurnOff ()
		{
				base.TurnOff (); 
				ReBorn ();
		}

		void SetCrack() {
				shake.enabled = false;
				SetCollidersDisabled (true);
				isCrack = true;
				lastTime = Time.time;
				disappear.Stop ();
				disappear.Play ();
				if(fallSnd != null) {
						Ego.PlayAudio(fallSnd);		
				}
				
		}

		void ReBorn() {
				shake.Reset ();
				SetCollidersDisabled (false);
				isCrack = false;
				disappear.ResetState (true);
				disappear.Stop ();
		}

		private void SetCollidersDisabled (bool state)
		{		
				if (collider2D) {
						collider2D.enabled = !state;
				}
				// GetComponentsInChildren also returns this object's own BoxCollider2D, so that
				// collider may be set twice, to the same value.
				foreach (Collider2D childCollider in childrenCollider) {
						childCollider.enabled = !state;
				}
		}

		
}
