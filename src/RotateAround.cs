using UnityEngine;

public class RotateAround : MonoBehaviour {

	public float degree = 180.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Spins about z at degree per second; inside FixedUpdate deltaTime is the fixed step.
	/// </summary>
	void FixedUpdate(){
		transform.Rotate(Vector3.forward * degree * Time.deltaTime);
	}
}
