/*
 * Platform that drops once the player stands on it. Turning on plays the fall sound, makes the
 * collider a trigger, lets physics move the body and marks it for checkpoint reset. ResetState
 * returns it to its start as a solid kinematic body.
 */
using UnityEngine;

public class FallObject : TriggerObject {

	private Vector3 original;

	private Player player;

	public AudioClip fallClip;

	// Use this for initialization
	void Start () {
		original = transform.position;
		player = GameObject.FindObjectOfType<Player>();
	}

	// Update is called once per frame
	void Update () {
		if(!isTurnOn && player.GroundIsGameObject(gameObject)){
			TurnOn();
		}
	}

	public override void TurnOn ()
	{
		base.TurnOn ();
		if(fallClip!=null){
			Ego.PlayAudio(fallClip);
		}
		collider2D.isTrigger = true;
		rigidbody2D.isKinematic = false;
		if(!isMarked){
			Marked();
		}
	}

	public override void ResetState ()
	{
		base.ResetState ();
		ResetToOriginal();
		TurnOff();
		collider2D.isTrigger = false;
		rigidbody2D.isKinematic = true;
	}
	
	void ResetToOriginal(){
		transform.position = original;
	}
}
