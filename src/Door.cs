/*
 * A door switched through TriggerObject. Switching sets the Animator's isOpen bool and plays the
 * open or close clip. Bumping into the closed door plays the lock clip once per contact, and at
 * most once every 2 seconds.
 */
using UnityEngine;

public class Door : TriggerObject
{
		private Animator animator;
		private bool hasTrigger;
		private float lastTime;
		public AudioClip lockAudio;
		public AudioClip doorOpen;
		public AudioClip doorClose;
	
		// Use this for initialization
		void Start ()
		{
				animator = GetComponent<Animator> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
	
		void OnCollisionEnter2D (Collision2D coll)
		{
				// hasTrigger is cleared only on collision exit, so one long contact never repeats
				// the lock sound.
				if (!hasTrigger && !isTurnOn && coll.collider.CompareTag ("Player") && Time.time - lastTime > 2) {
						hasTrigger = true;
						lastTime = Time.time;
						if (lockAudio != null) {
								Ego.PlayAudio(lockAudio);
						}
				}
		}
	
		void OnCollisionExit2D (Collision2D coll)
		{
				if (coll.collider.CompareTag ("Player")) {
						hasTrigger = false;
				}
		}
	
		public override void TurnOn ()
		{
				base.TurnOn ();
				animator.SetBool ("isOpen", true);
				if (doorOpen != null) {
						Ego.PlayAudio(doorOpen);
				}
		}

		public override void TurnOff ()
		{
				base.TurnOff ();
				animator.SetBool ("isOpen", false);
				if (doorClose != null) {
						Ego.PlayAudio(doorClose);
				}
		}

}
