/*
 * Trigger zone for an enemy: a player entering from above can kill it, otherwise the player is
 * hurt.
 */
using UnityEngine;

public class EnemyArea : EgoObject {

	private Player player;

	private bool isTriggerIn;

	public bool tread2Kill = true;

	// Use this for initialization
	void Awake(){
		player = GameObject.FindObjectOfType<Player>();
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDisable() {
		isTriggerIn = false;
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(!isTriggerIn && coll.CompareTag("Player") && player.CheckActivate()){
			if(tread2Kill){ 
				// The kill needs the player's ground point above this object's position. It resets
				// the player's jump count and sends EnemyBeKilled upward, and isTriggerIn blocks
				// repeats until exit or disable.
				if(player.GroundPosition.y > transform.position.y){
					isTriggerIn = true;
					player.ResetJumpTime();
					SendMessageUpwards("EnemyBeKilled", player, SendMessageOptions.DontRequireReceiver);
					return;
				}
			}
			isTriggerIn = false;
			player.HurtBy(transform.tag);
		}
	}

	void OnTriggerExit2D(Collider2D coll){
		if(enabled && coll.CompareTag("Player")){
			isTriggerIn = false;
		}
	}
}
