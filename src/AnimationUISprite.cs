/*
 * Steps a UISprite through frames named baseName plus a number, one step every delayTime seconds.
 * Update advances the index before naming the frame, so it runs startIndex+1 upward and wraps to
 * startIndex on reaching endIndex; endIndex itself is never shown. With startIndex 0 and endIndex
 * 3 the names go 1, 2, 0, 1, and so on.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
[ExecuteInEditMode]
public class AnimationUISprite : MonoBehaviour {
		private UISprite sprite;
		public string baseName = string.Empty;
		public int startIndex = 0;
		public int endIndex = 1;
		public float delayTime = 0.2f;
		public bool isLoop = true;

		private int index;
		private float nextTime;
		bool isPause = true;

		void Start () {
				sprite = GetComponent<UISprite> ();
				nextTime = Time.time + delayTime;
				index = startIndex;
				PlayAnimation();
			}

		void PlayAnimation() {
				isPause = false;
		}

		void StopAnimation() {
				isPause = true;
		}
		
		void Update ()
		{
				if(!isPause && Time.time >= nextTime) {
						index ++;
						if(index >= endIndex) {
								index = startIndex;
								// Without looping, playback halts right after the wrap, leaving
								// the startIndex frame showing.
								if(!isLoop) {
										StopAnimation();
								}
						}
						sprite.spriteName = baseName + index;
						nextTime = Time.time + delayTime;
				}
		}
}
