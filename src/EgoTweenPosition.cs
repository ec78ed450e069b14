/*
 * Moves the local position from startPos to targetPos over duration seconds in FixedUpdate, then
 * stops, repeats or reverses by style. currentStep advances by 1/duration per second, and
 * UpdatePos lerps with it. At 1 or more, OnceFinish pauses for Once, resets to the start leg for
 * Loop, or for PingPong swaps the leg by finishTime parity before resetting.
 */
using UnityEngine;

public class EgoTweenPosition : MonoBehaviour {

	/// <summary>
	/// 左右移动    duration   step
	/// 
	/// pingpong    duration  不能太慢
	/// </summary>

	public enum PlayStyle {
		Once,
		Loop,
		PingPong
	}

	public Vector3 startPos;
	public Vector3 targetPos;
	public float duration = 1f;
	
	public PlayStyle style = PlayStyle.Once;

	//是否在开始的时候随机一个位置, 让机关总不一致
	public bool randomStepAtStart;
	public bool isPause;

	//需要注意的是比如我们是从左移到右, 循环状态下, 只有当life<1 && currentStep=1 时才重置位置. 判断是否可重置状态是currentStep>=1.X.
	private float currentStep;
	
	private Vector3 fromPos;
	private Vector3 toPos;

	private int finishTime;

	private float mDuration = 0f;
	
	private float mAmountPerDelta = 1000f;
	public float amountPerDelta{
		get {
			if (mDuration != duration)
			{
				mDuration = duration;
				// A duration of 2 gives 0.5 per second, and -2 also gives 0.5 through Abs. A
				// duration of 0 uses 1000, so the leg finishes almost at once.
				mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f);
			}
			return mAmountPerDelta;
		}
	}

	void Awake(){
		fromPos = startPos;
		toPos = targetPos;
	}

	// Use this for initialization
	void Start () {
		if(randomStepAtStart){
			// The random start applies one immediate position update before play begins.
			currentStep = Random.Range(0f, 1f);
			UpdatePos();
		}
		Play();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(!isPause && enabled){
			currentStep += amountPerDelta*Time.deltaTime;
			UpdatePos();
		}
	}

	void UpdatePos(){
		// Vector3.Lerp clamps the step to 1, so an overshoot within one frame lands exactly on
		// toPos.
		transform.localPosition = Vector3.Lerp(fromPos, toPos, currentStep);
		if(currentStep >= 1f){
			OnceFinish();
		}
	}

	void OnceFinish(){
		if(style.Equals(PlayStyle.Once)){
			Pause();
		} else if(style.Equals(PlayStyle.Loop)){
			fromPos = startPos;
			toPos = targetPos;
			Reset();
			Play();
		} else if(style.Equals(PlayStyle.PingPong)){
			// finishTime 0 makes the next leg run target to start, 1 makes it run start to target,
			// and so on alternately.
			fromPos = (finishTime%2==0)?targetPos:startPos;
			toPos = (finishTime%2==0)?startPos:targetPos;
			finishTime++;
			Reset();
			Play();
		}
	}

	void Play(){
		isPause = false;
	}

	void Pause(){
		isPause = true;
	}

	void Reset(){
		currentStep = 0f;
	}
}
