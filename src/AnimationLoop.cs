/*
 * Drives one Animator bool from the on/off state inherited from TriggerObject, playing openClip on
 * switching on while visible. TurnOnFinish and TurnOffFinish each schedule the opposite switch
 * after their own delay, or make it at once when that delay is zero or less. Calling them at the
 * end of each state therefore keeps the object alternating.
 */
using UnityEngine;

public class AnimationLoop : TriggerObject {
		public float delayWhenClose;
		public AudioClip openClip;
		private Animator animator;
		
		public string animatorParamName = "isOpen";
		public float delayWhenOpen = 0.5f;
		public bool turnOnAtStart = true;
		public float clipVolume = 0.5f;
	
		private void Start () {
				animator = GetComponent<Animator>();
				// Start copies turnOnAtStart into the inherited flag and pushes it to the Animator
				// directly, so no clip plays for the starting state.
				isTurnOn = turnOnAtStart;
				UpdateState ();
		}

		
		private void Update () {
		}
		
		public override void TurnOn ()
		{
				base.TurnOn ();
				if (openClip != null && isVisible) {
						Ego.PlayAudio(openClip, clipVolume);
				}
				UpdateState ();
		}
		
		public override void TurnOff ()
		{
				base.TurnOff ();
				UpdateState ();
		}
		
		private void UpdateState ()
		{
				animator.SetBool (animatorParamName, isTurnOn);
		}

		void TurnOnFinish ()
		{
				
				if (delayWhenClose > 0) {
						// Invoke calls by method name, so this reaches the TurnOff override and
						// the Animator is updated too.
						Invoke ("TurnOff", delayWhenClose);
				} else {
						TurnOff ();
				}
		}

		void TurnOffFinish ()
		{
				if (delayWhenOpen > 0) {
						Invoke ("TurnOn", delayWhenOpen);
				} else {
						TurnOn ();
				}
		}
}
