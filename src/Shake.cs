/*
 * Jitters the object randomly around its start position every shakeSpeed seconds. It also repeats
 * a sound every sndRepeatDelay seconds from enable until disable or Reset.
 */
using UnityEngine;

public class Shake : MonoBehaviour {

	public AudioClip shakeSnd;

	public float shakeSpeed = 0.1f;

	//横,纵,水平
	public Vector3 amplitude = new Vector3(0.05f,0,0);

	//开始位置
	private Vector3 originalPos;

	private Vector3 currentPos;

	private float lastTime;

	public float sndRepeatDelay = 0.5f;

	// Use this for initialization
	void Start () {
		// The centre is captured once in Start, so moving the object later does not move the shake
		// centre.
		originalPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnEnable(){
		if(shakeSnd!=null && !IsInvoking("PlaySound")){
			InvokeRepeating("PlaySound", 0, sndRepeatDelay);
		}
	}
	
	void OnDisable(){
		StopSound();
	}

	void PlaySound(){
		if(shakeSnd!=null){
			Ego.PlayAudio(shakeSnd);
		}
	}

	void StopSound(){
		if(IsInvoking("PlaySound")){
			CancelInvoke("PlaySound");
		}
	}

	void FixedUpdate(){
		// lastTime throttles moves, so a shakeSpeed of 0.1 moves the object at most ten times a
		// second.
		if(enabled && Time.time-lastTime>=shakeSpeed){
			// Each axis picks a point within plus or minus amplitude of the start; with the
			// default amplitude only x moves, by up to 0.05.
			float x = Random.Range(originalPos.x-amplitude.x,originalPos.x+amplitude.x);
			float y = Random.Range(originalPos.y-amplitude.y,originalPos.y+amplitude.y);
			float z = Random.Range(originalPos.z-amplitude.z,originalPos.z+amplitude.z);
			currentPos.x = x;
			currentPos.y = y;
			currentPos.z = z;
			transform.position = currentPos;
			lastTime = Time.time;
		}
	}

	public void Reset(){
		// Reset restores the position and stops the sound but leaves the component enabled, so
		// FixedUpdate keeps shaking.
		transform.position = originalPos;
		StopSound();
	}
}
