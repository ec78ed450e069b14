/*
 * Moves an object back and forth between its scene position (min) and targetTransform's position
 * (max) while turned on. Run records the start and target. FixedUpdate advances a 0-to-1 factor by
 * a fixed ratio per physics step. On arrival it pauses, then Flip reverses the direction after an
 * optional wait. TurnOn and TurnOff start and stop this loop, optionally reset the position, and
 * tell other components through SendMessageUpwards.
 */
using UnityEngine;

public class TransformByLoop : TriggerObject {

	public Transform targetTransform;	//目标平台
	/// <summary>
	/// 移动比例 越小越慢
	/// </summary>
	public float moveRatioMin = 0.01f;				
	/// <summary>
	/// Factor added per physics step when heading to max. 0.01 gives 100 steps per trip.
	/// </summary>
	public float moveRatioMax = 0.01f;				
	public bool moveToMaxAtStart = true;//一开始往max点移动
	public float delayWhenArriveMin;		//到达min后等待多少时间
	public float delayWhenArriveMax;		//到达max后等待多少时间
	public bool resetPosWhenOff;		//关闭之后重置位置
	public bool flipH;					//反转正负
	public bool reverseFlipH;					//反转正负
	public bool flipV;					//反转正负
	public bool reverseFlipV;			//反转正负
	[Range(0.0f,1.0f)]
	public float originalPos = 0.5f;		//初始化的位置
	public bool runAtFirst = true;

	public AudioClip toTargetPosClip;
	public AudioClip toOriginalPosClip;
	public bool swapClip;
	public float clipVolume = 0.5f;
	
	private bool isPause = true;
	private Vector3 minPoint;
	private Vector3 maxPoint;
	private float tweenTime;
	private Vector3 curStartPoint;
	private Vector3 curTargetPoint;
	private bool moveToMax;
	private Vector3 originalScale;

	
	// Use this for initialization
	void Start () {
		minPoint = transform.position;
		// Without a target both ends coincide, and Run does nothing.
		maxPoint = targetTransform != null ? targetTransform.position : transform.position;
		moveToMax = moveToMaxAtStart;
		ResetToOriginal();
		if(runAtFirst){
			Run();
		}else{
			TurnOff();
		}
		
	}

	void Awake(){
		// Awake runs before Start, so FlipScale works from the unflipped scale.
		originalScale = transform.localScale;
	}

	/// <summary>
	/// 重置到原始位置
	/// </summary>
	void ResetToOriginal(){
		// originalPos 0.5 places the object midway between min and max, and 0 places it at min.
		transform.position = minPoint + (maxPoint - minPoint) * originalPos;
	}

	void Flip(){
		moveToMax = !moveToMax;
		if(isPause){
			// Runs only if paused, so a Flip during motion just reverses the target used by the
			// next Run.
			Run();
		}
	}

	public override void TurnOn(){
		base.TurnOn();
		// When the position is not reset on TurnOff, it is reset on TurnOn instead.
		if(!resetPosWhenOff){
			ResetToOriginal();
		}
		if(isPause){
			Run();
		}
		SendMessageUpwards("TransformTurnOn",SendMessageOptions.DontRequireReceiver);
	}

	public override void TurnOff(){
		base.TurnOff();
		// A pending Flip would restart motion after TurnOff, so it is cancelled.
		CancelInvoke("Flip");
		PauseRun();
		if(resetPosWhenOff){
			ResetToOriginal();
		}
		SendMessageUpwards("TransformTurnOff",SendMessageOptions.DontRequireReceiver);

	}

	private void Run(){
		if(targetTransform == null){
			return;
		}

		tweenTime = 0;
		// Starting from the current position lets a run resume mid-path.
		curStartPoint = transform.position;
		curTargetPoint = moveToMax ? maxPoint : minPoint;
		isPause = false;
		// The movement sound plays only while visible. swapClip exchanges which clip goes with
		// which direction.
		if(isVisible){
			AudioClip runClip;
			if(moveToMax){
				runClip = swapClip ? toOriginalPosClip : toTargetPosClip;
			}else{
				runClip = swapClip ? toTargetPosClip : toOriginalPosClip;
			}
			if(runClip != null){
				Ego.PlayAudio(runClip,clipVolume);
			}
		}

		int dirH;
		// Equal coordinates count as the positive direction.
		if (curStartPoint.x > curTargetPoint.x) {
			dirH = -1;
		}
		else {
			dirH = 1;
		}

		int dirV;
		if (curStartPoint.y > curTargetPoint.y) {
			dirV = -1;
		}
		else {
			dirV = 1;
		}

		SendMessageUpwards("TransformRun",SendMessageOptions.DontRequireReceiver);
		// DontRequireReceiver lets these messages go out even with no listening component.
		BroadcastMessage("FlipMotion",dirH,SendMessageOptions.DontRequireReceiver);
		FlipScale(dirH,dirV);
	}

	private void PauseRun(){
		if(isPause){
			return;
		}
		isPause = true;
		SendMessageUpwards("TransformPause",SendMessageOptions.DontRequireReceiver);
	}

	private void FlipScale(int dirH, int dirV){
		Vector3 scale = originalScale;
		if (flipH) {
			if(reverseFlipH)
				dirH *= -1;
			// dirH of -1 mirrors the x scale, and reverseFlipH inverts which direction mirrors.
			scale.x *= dirH;
		}

		if (flipV) {
			if(reverseFlipV)
				dirV *= -1;
			scale.y *= dirV;
		}
		transform.localScale = scale;
	}
	

	void FixedUpdate(){
		if(!isPause){
			// Clamp01 stops the factor at 1, so the position settles exactly on the target.
			tweenTime += moveToMax ? moveRatioMax : moveRatioMin;
			tweenTime = Mathf.Clamp01(tweenTime);

			Vector3 newPoint = curStartPoint;
			newPoint.x = Mathf.Lerp(newPoint.x,curTargetPoint.x,tweenTime);
			newPoint.y = Mathf.Lerp(newPoint.y,curTargetPoint.y,tweenTime);
			newPoint.z = Mathf.Lerp(newPoint.z,curTargetPoint.z,tweenTime);
			transform.position = newPoint;

			//到达目的
			if(Vector3.Distance(curTargetPoint,transform.position) <= 0.01f){
				PauseRun();
				//延时
				float delayTime = moveToMax ? delayWhenArriveMax : delayWhenArriveMin;
				if(delayTime > 0.0f){
					Invoke("Flip",delayTime);
				}else{
					Flip();
				}

			}


		}
	}
}
