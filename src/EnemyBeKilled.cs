/*
 * Kills this enemy once when an active player touches it, registering it for checkpoint reset and
 * disabling itself. ResetState re-enables it, and a HurtPlayer message also disables it.
 */
using UnityEngine;

public class EnemyBeKilled : EgoObject {

	public override void ResetState() {
		base.ResetState();
		enabled = true;
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(enabled && coll.CompareTag("Player")){
			Player player = coll.GetComponent<Player>();
			if(player.CheckActivate()){
				Marked();
				enabled = false;
				SendMessageUpwards("BeKilled", coll, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void HurtPlayer(){
		enabled = false;
	}
}
