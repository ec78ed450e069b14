/*
 * Lets an object ride on moving things by reparenting it. Each physics step probes a circle at the
 * GroundCheck child, or at the bottom edge of the box collider, on the Band layer. When the hit's
 * tag is Band, Box or Stick the object becomes its child; otherwise it goes back to the parent it
 * had at Start.
 */
using UnityEngine;

public class CheckGoWith : MonoBehaviour
{
		private Transform parent;
		private Transform groundCheck;
		private string[] withTags = new string[]{"Band", "Box", "Stick"};
		private Vector2 checkPos;
		private BoxCollider2D curCollider;
	
		// Use this for initialization
		void Start ()
		{
				parent = transform.parent;
				groundCheck = transform.FindChild ("GroundCheck");
				curCollider = GetComponent<BoxCollider2D> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		private void FixedUpdate ()
		{
				if (groundCheck) {
						checkPos = groundCheck.position;
				} else {
						checkPos = transform.position;
						checkPos.y += curCollider.center.y - curCollider.size.y / 2;
				}
				
				Collider2D collider = Physics2D.OverlapCircle (checkPos, Config.checkGroundRadius, 1 << LayerMask.NameToLayer ("Band"));
				if (collider != null && System.Array.IndexOf<string> (withTags, collider.tag) != -1) {
						transform.parent = collider.transform;
				} else if (transform.parent != parent) {
						transform.parent = parent;
				}
		}
}
