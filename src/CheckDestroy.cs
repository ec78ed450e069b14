using UnityEngine;

/// <summary>
/// Hides and marks this object once it falls to belowPosY or lower; a reset shows it again.
/// </summary>
public class CheckDestroy : EgoObject {
		public float belowPosY = -3f;

		// Use this for initialization
		void Start () {
		}

		public override void Saved ()
		{
				base.Saved ();
		}

		public override void ResetState ()
		{
				base.ResetState ();
				gameObject.SetActive (true);
		}

		// Update is called once per frame
		void Update () {
				if (transform.position.y <= belowPosY) {
						gameObject.SetActive(false);
						Marked ();
				}
		}
}
