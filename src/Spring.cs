/*
 * A spring that launches the player once, until PushOver clears the guard. It refills jumps and
 * applies its force through Player.AddForce.
 */
using UnityEngine;

public class Spring : MonoBehaviour {

	public Vector2 force = new Vector2(0,1200);
	private Animator animator;
	private bool hasTrigger;

	public AudioClip push;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D coll){
		// hasTrigger blocks repeat launches until PushOver runs.
		if(!hasTrigger && coll.CompareTag("Player")){
			hasTrigger = true;
			animator.SetTrigger("push");
			Player player = coll.GetComponent<Player>();
			if(player.CheckActivate()){
				// Refilling jumps lets the player jump again in mid-air after the launch.
				player.ResetJumpTime();
				player.AddForce(force);
				Ego.PlayAudio(push);
			}
		}
	}

	void PushOver(){
		hasTrigger = false;
	}
}
