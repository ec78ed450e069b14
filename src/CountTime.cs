/*
 * Counts a time value up or down in fixed steps on a repeating invoke and reports each tick by
 * SendMessage and by C# event. Play schedules Count every speedRate seconds, and each tick adds or
 * subtracts countSpeed. In countdown mode, reaching zero clamps to 0, stops the repeat, and raises
 * the finish message and event after that tick's report.
 */
using UnityEngine;
using System;

public class CountTime : MonoBehaviour {

	public delegate void CountDownHandle(float time);

	public event CountDownHandle On_CountDownHandle;
	public delegate void CountDownFinishHandle();
	public event CountDownFinishHandle On_CountFinishHandle;


	public float startTime = 0f;
	//false:正计时   true:倒计时
	public bool inversion = false;
	private float currentTime;

	public float speedRate = 1f;
	public float countSpeed = 1f;

	// Use this for initialization
	void Start () {
		Reset();
	}

	// Update is called once per frame
	void Update () {

	}

	public void Play(){
		// The IsInvoking guard keeps a second Play from scheduling a duplicate repeat.
		if(!IsInvoking("Count")){
			InvokeRepeating("Count", speedRate, speedRate);
		}
	}

	public void Stop(){
		if(IsInvoking("Count")){
			CancelInvoke("Count");
		}
	}

	public void Reset(){
		currentTime = startTime;
	}

	void Count(){
		// With startTime 3, countSpeed 1 and inversion on, ticks give 2, 1, 0, and the third also
		// finishes; counting up never finishes.
		currentTime += inversion?-countSpeed:countSpeed;
		bool finish = false;
		if(inversion && currentTime<=0){
			currentTime = 0;
			finish = true;
			Stop();
		}
		SendMessage("CountDown", currentTime, SendMessageOptions.DontRequireReceiver);
		if(On_CountDownHandle != null){
			On_CountDownHandle(currentTime);
		}
		if(finish){
			SendMessage("CountDownFinish", SendMessageOptions.DontRequireReceiver);
			if(On_CountFinishHandle != null){
				On_CountFinishHandle();
			}
		}
	}

	public float CurrentTime{
		get{
			return currentTime;
		}
	}

	public override string ToString ()
	{
		// currentTime is read as seconds for display.
		return TimeSpan.FromSeconds(currentTime).ToString();
	}
}
