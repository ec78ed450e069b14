/*
 * Enemy that hurts an active player on trigger contact and sends HurtPlayer upward; it can also
 * mirror its sprite toward a direction.
 */
using UnityEngine;

public class Enemy : EgoObject {

	//敌人图片是否根据速度方向转向
	public bool autoFlip = false;
	//是否反转
	public bool reverseFlip = false;

	float scaleX;

	// Use this for initialization
	void Start () {
	}

	void Awake(){
		// The starting x scale is kept so that flipping preserves its size.
		scaleX = transform.localScale.x;
	}
	// Update is called once per frame
	void Update () {
	}

	void FlipMotion(int dir){
		if(!autoFlip){
			return;
		}
		if(reverseFlip){
			dir *= -1;
		}
		Vector3 scale = transform.localScale;
		// A dir of 1 restores the original x scale and -1 mirrors it.
		scale.x = dir*scaleX;
		transform.localScale = scale;
	}
	void OnTriggerEnter2D(Collider2D coll){
		if(enabled && coll.CompareTag("Player")){
			Player player = coll.GetComponent<Player>();
			if(player.CheckActivate()){
				player.HurtBy(transform.tag);
				SendMessageUpwards("HurtPlayer", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
