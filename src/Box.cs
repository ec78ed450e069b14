using UnityEngine;

/// <summary>
/// Remembers its spawn position so a checkpoint replay can put it back.
/// </summary>
public class Box : EgoObject {

		Vector3 original;
		
		// Use this for initialization
		void Start () {
				original = transform.position;
		}


		void OnCollisionEnter2D (Collision2D coll) {
				// Marked only on the first player contact.
				if(!isMarked && coll.collider.CompareTag("Player")) {
						Marked();
				}
		}	

		public override void ResetState ()
		{
				base.ResetState ();
				transform.position = original;
		}

		// Update is called once per frame
		void Update () {
	
		}
}
