/*
 * Each physics step probes a small circle at the top edge of this object's box collider for
 * anything on the Player layer. While the player is there, this collider and every child
 * BoxCollider2D are solid; otherwise they are triggers that let things pass through.
 */
using UnityEngine;

public class BottomTrigger : MonoBehaviour
{
		private Vector2 checkPos;
		private BoxCollider2D[] colliders;

		// Use this for initialization
		void Start ()
		{
				colliders = GetComponentsInChildren<BoxCollider2D>();
		}
	
		// Update is called once per frame
		void Update ()
		{

		}

		void FixedUpdate() 
		{
				checkPos = transform.position;
				// Center and size are local values added to the world position, so the top edge
				// here ignores the transform's scale.
				checkPos.y += ((BoxCollider2D)collider2D).center.y + ((BoxCollider2D)collider2D).size.y/2;
				Collider2D collider = Physics2D.OverlapCircle (checkPos, Config.checkGroundRadius, 1 << LayerMask.NameToLayer ("Player"));
				if (collider != null) {
						SetTrigger(false);
				} else {
						SetTrigger(true);		
				}
		}

		private void SetTrigger(bool state) {
				collider2D.isTrigger = state;
				foreach(Collider2D coll in colliders) {
						coll.isTrigger = state;
				}
		}
}
