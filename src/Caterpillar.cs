/*
 * An enemy that BeKilled handles when given the killer's collider. It pushes a player upward by
 * the force vector, plays its clip, marks itself, shows the death animation and deactivates three
 * seconds later. ResetState undoes each of these steps.
 */
using UnityEngine;

public class Caterpillar : Enemy {

		public AudioClip clip;
		private Vector2 force = new Vector2 (0f, 500f);

		private Animator animator;
		
		// Use this for initialization
		void Start ()
		{
				animator = GetComponentInChildren<Animator> ();
		}
		
		// Update is called once per frame
		void Update ()
		{
		}

		public override void ResetState ()
		{
				base.ResetState ();
				enabled = true;
				gameObject.SetActive (true);
				animator.SetBool ("isDead", false);
				// Cancels a DestroySelf still pending from before the reset, so it cannot hide the
				// revived enemy.
				CancelInvoke ();
		}

		public override void Saved ()
		{
				base.Saved ();
		}

		void BeKilled (Collider2D collider)
		{
				if (collider.CompareTag ("Player")) {
						Player player = collider.GetComponent<Player> ();
						player.AddForce (force);
				}
				if (clip) {
						Ego.PlayAudio(clip);
				}
				Marked ();
				enabled = false;
				animator.SetBool ("isDead", true);
				Invoke ("DestroySelf", 3);
		}

		void DestroySelf ()
		{
				gameObject.SetActive (false);
		}
}
