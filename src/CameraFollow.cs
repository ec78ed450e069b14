/*
 * Moves this object toward a target each physics step, keeping a dead-zone window around the
 * target's offset point and easing into it. FixedUpdate clamps a stored scroll point to within
 * deadZone of the target plus distanceToTarget on x and y. It then lerps the current position
 * toward that point on each enabled axis, while z follows the offset point directly.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject target;

	public float tweenSpeed = 0.9f;

	private float tweenTime;

	public Vector3 distanceToTarget = new Vector3(0, 0, -10);

	public Vector2 deadZone = new Vector2(2, 2);

	public bool followX = true;

	public bool followY = true;
	public bool followZ = true;

	private Vector2 scrollPos;

	private Vector3 lastPos;


	// Use this for initialization
	void Start () {
		lastPos = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		if(target){
			Vector3 latestPos = target.transform.position+distanceToTarget;
			float x = latestPos.x + deadZone.x;
			// With a target offset x of 10 and deadZone.x of 2, scrollPos.x is clamped into 8..12,
			// so small target moves leave it unchanged.
			if(scrollPos.x > x){
				scrollPos.x = x;
			}
			x = latestPos.x - deadZone.x;
			if(scrollPos.x < x){
				scrollPos.x = x;
			}
			
			float y = latestPos.y + deadZone.y;
			if(scrollPos.y > y){
				scrollPos.y = y;
			}
			y = latestPos.y - deadZone.y;
			if(scrollPos.y < y){
				scrollPos.y = y;
			}
			// tweenTime restarts at zero whenever the offset point moves, then grows by tweenSpeed
			// each step and is clamped to 1; with 0.9 the factor goes 0.9, then 1.
			if(!latestPos.Equals(lastPos)){
				tweenTime = 0f;
				lastPos = latestPos;
			}
			tweenTime += tweenSpeed;
			tweenTime = Mathf.Clamp01(tweenTime);
			Vector3 currentPos = transform.position;
			if(followX)
				currentPos.x = Mathf.Lerp(currentPos.x, scrollPos.x, tweenTime);
			if(followY)
				currentPos.y = Mathf.Lerp(currentPos.y, scrollPos.y, tweenTime);
			if(followZ)
				currentPos.z = Mathf.Lerp(currentPos.z, latestPos.z, tweenTime);
			transform.position = currentPos;
		}
	}
}
