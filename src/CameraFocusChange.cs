/*
 * On switching on, points the camera at target and hands it back to the player after resetTime
 * seconds, moving at focusSpeed.
 */
using UnityEngine;

public class CameraFocusChange : TriggerObject
{
		public GameObject target;
		public float resetTime = 3;
		public float focusSpeed = 0.01f;

		// Use this for initialization
		void Start ()
		{
		}
	
		void Update ()
		{

		}

		public override void TurnOn ()
		{
				// isTurnOn is read before base.TurnOn sets it, so repeated TurnOn calls do not
				// start another focus.
				if(!isTurnOn && target != null) {
						StartCoroutine (Ego.CameraFocusTo (target, resetTime, focusSpeed));
				}
				base.TurnOn ();
		}

		public override void TurnOff ()
		{
				base.TurnOff ();
		}
}
