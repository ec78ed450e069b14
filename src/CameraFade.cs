/*
 * Wraps a TweenAlpha on the same object. Both public calls set it to a 1-to-0 alpha tween lasting
 * the given seconds, then play it forward for fade in or backward for fade out. Nothing happens
 * without the component.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour
{
		private TweenAlpha tweenAlpha;

		void Start ()
		{
	
		}

		void Awake ()
		{
				tweenAlpha = GetComponent<TweenAlpha> ();
		}

		void Update ()
		{
				
		}
	
		public void CameraFadeIn (float time = 1f)
		{
				PlayEffect (time, true);
		}
	
		public void CameraFadeOut (float time = 1f)
		{
				PlayEffect (time, false);
		}
	
		private void PlayEffect (float time, bool forward)
		{
				if (!tweenAlpha) {
						return;
				}
				// Reset before reconfiguring, so a new fade starts over instead of carrying on
				// from an earlier one.
				tweenAlpha.Reset ();
				tweenAlpha.from = 1;
				tweenAlpha.to = 0;
				tweenAlpha.duration = time;
				tweenAlpha.Play (forward);
		}
}
