/*
 * Scrolls the credits text. Each enable fades the camera in and restarts the position tween.
 * Whenever the label's height changes, the tween's range and duration are recomputed from it.
 */
using UnityEngine;

public class CreditUI : MonoBehaviour
{
		public TweenPosition descTween;
		public UILabel creditDesc;
		float lastHeight;

		// Use this for initialization
		void Start ()
		{
	
		}

		void OnEnable ()
		{
				Ego.CameraFadeIn (0.5F);
				descTween.Reset ();
				descTween.enabled = true;
		}

		void OnDisable ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
				int curHeight = creditDesc.height;
				if (lastHeight != curHeight) {
						lastHeight = curHeight;
						// Example: height 700 gives from -360, to 1050 and 20 seconds.
						descTween.from.y = -curHeight / 2f - 10;
						descTween.to.y = curHeight * 1.5f;
						descTween.duration = curHeight / 35f;
				}
		}
}
