/*
 * Platform that sinks while the player stands on it and rises back afterwards. A player collision
 * turns it on and registers it for checkpoint reset. While on, each physics step moves it by
 * fallSpeed until the player's ground is no longer this object. It then rises by raiseSpeed,
 * capped at the original y.
 */
using UnityEngine;

public class FallAndRaise : TriggerObject {

	public float fallSpeed = -3f;
	public float raiseSpeed = 3f;

	private Vector3 original;
	private Vector3 curPos;
	private Player player;

	// Use this for initialization
	void Start () {
		original = transform.position;
		player = GameObject.FindObjectOfType<Player>();
	}

	void FixedUpdate(){
		//下降
		if(isTurnOn){
			transform.Translate(0, fallSpeed*Time.deltaTime, 0);
			if(!player.GroundIsGameObject(gameObject)){
				TurnOff();
			}
		}
		//上升
		else if(!transform.position.Equals(original)){
			curPos = transform.position;
			curPos.y += raiseSpeed*Time.deltaTime;
			// The cap stops the rise from overshooting the start height and ends the rising branch
			// once the position matches.
			if(curPos.y > original.y){
				curPos.y = original.y;
			}
			transform.position = curPos;
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if(!isTurnOn && coll.collider.CompareTag("Player")){
			TurnOn();
		}
	}

	public override void TurnOn ()
	{
		base.TurnOn ();
		if(!isMarked){
			Marked();
		}
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
	}

	public override void ResetState ()
	{
		base.ResetState ();
		// A checkpoint reset snaps it to the start and turns it off.
		ResetToOriginal();
		TurnOff();
	}

	void ResetToOriginal(){
		transform.position = original;
	}
}
