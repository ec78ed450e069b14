/*
 * Collectible that, when an active player enters its trigger, reports the result, hides itself and
 * plays its sound. Subclasses override SendResult and BeCollected.
 */
using UnityEngine;

public class Food : MonoBehaviour {

	public AudioClip collectAudio;

	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.CompareTag("Player")){
			Collect(collider);
		}
	}

	void Collect(Collider2D collider){
		Player player = collider.GetComponent<Player>();
		if(player.CheckActivate()){
			SendResult();
			BeCollected();
			if(collectAudio!=null){
				Ego.PlayAudio(collectAudio);
			}
		}
	}

	protected virtual void BeCollected(){
		DestroySelf();
	}

	protected void DestroySelf() {
		// The object is deactivated rather than destroyed, so it stays in the scene.
		gameObject.SetActive(false);
	}

	//收集该物体后该如何,收集钻石显示关卡总钻石数, 收集金币显示总金币数等
	protected virtual void SendResult() {}
}
