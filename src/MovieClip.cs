/*
 * Plays a frame animation from all Sprites loaded under a Resources folder onto this object's
 * SpriteRenderer, advancing one frame every delay seconds on a repeating invoke. A startIndex or
 * endIndex of -1 means the first or last loaded frame. Going past the end wraps when looping, or
 * otherwise holds the last frame and pauses, and reverse play mirrors this.
 */
using UnityEngine;

public class MovieClip : MonoBehaviour {

	public string folderName = string.Empty;

	public bool isLoop = true;

	public bool isReverse;

	public bool runAtStart = true;

	public float delay = 0.024f;

	public int startIndex = -1;

	public int endIndex = -1;

	Object[] sprites; 

	int index;

	SpriteRenderer sprite;

	int startFrame;
	int endFrame;

	bool isPlaying;

	// Use this for initialization
	void Start () {
		if(runAtStart){Play();}
	}

	void Awake(){
		sprites = Resources.LoadAll(folderName, typeof(Sprite)); 
		sprite = GetComponent<SpriteRenderer>();
		startFrame = (startIndex==-1)?0:startIndex;
		// With 10 sprites and both indexes at -1, frames run from 0 to 9.
		endFrame = (endIndex==-1)?sprites.Length-1:endIndex;
		index = isReverse?endFrame:startFrame;
	}

	public void Play(){
		// The guard keeps Play from stacking repeats, and it also skips the immediate frame
		// refresh when already playing.
		if(!IsInvoking("NextFrame")){
			isPlaying = true;
			InvokeRepeating("NextFrame", delay, delay);
			UpdateFrame();
		}
	}
	
	public void Pause(int frame=-1){
		if(IsInvoking("NextFrame")){
			isPlaying = false;
			CancelInvoke("NextFrame");
		}
		// Pause with a frame also jumps to that frame, while -1 keeps the current one.
		if(frame != -1){
			GotoFrame(frame);
		}
	}

	void NextFrame(){
		GotoFrame(isReverse?index-1:index+1);
	}

	void UpdateFrame(){
		sprite.sprite = (Sprite)sprites[index];
	}

	void GotoFrame(int frame){
		if(isReverse){
			// Reverse non-loop play holds the start frame and stops.
			if(frame < startFrame){
				if(isLoop){
					frame = endFrame;
				} else {
					frame = startFrame;
					Pause();
				}
			}
		} else {
			if(frame > endFrame){
				if(isLoop){
					frame = startFrame;
				} else {
					frame = endFrame;
					Pause();
				}
			}
		}
		index = frame;
		UpdateFrame();
	}

	public Color SpriteColor{
		set{
			sprite.color = value;
		}
		get{
			return sprite.color;
		}
	}

	public bool IsPlaying{
		get{
			return isPlaying;
		}
	}
}
