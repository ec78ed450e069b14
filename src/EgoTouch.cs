/*
 * Forwards Jump, JumpRelease, MoveLeft, MoveRight and MoveStop calls to the assigned Player,
 * ignoring them while no player is set, and shows or hides its own GameObject.
 */
using UnityEngine;

public class EgoTouch : MonoBehaviour {

	[HideInInspector]public Player player;

	// Use this for initialization
	void Start () {
	}

	void Jump(){
		if(player != null){
			player.Jump();
		}
	}

	void JumpRelease(){
		if(player != null){
			player.JumpRelease();
		}
	}


	void MoveLeft(){
		if(player != null){
			player.MoveLeft();
		}
	}

	void MoveRight(){
		if(player != null){
			player.MoveRight();
		}
	}

	void MoveStop(){
		if(player != null){
			player.MoveStop();
		}
	}

	public void Show(){
		gameObject.SetActive(true);
	}
	
	public void Hide(){
		gameObject.SetActive(false);
	}
}
