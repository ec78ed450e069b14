/*
 * Passes on and off signals to two lists of other trigger objects, with optional delays run
 * through Unity's string-named Invoke timers. TurnOn and TurnOff flip isTriggerIn, cancel pending
 * timers, then run or schedule SetOn or SetOff. SetOn can schedule an automatic TurnOff after
 * closeTime.
 */
using UnityEngine;

public class TriggerControll : TriggerObject 
{

	public TriggerObject[] turnOns;
	public TriggerObject[] turnOffs;
	public float turnOnDelay;
	public float turnOffDelay;
	public float closeTime;
	public bool resetWhenRevive;

	protected bool isTriggerIn;

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public override void TurnOn ()
	{
		base.TurnOn ();

		// Later TurnOn calls while already on stop here, so a pending delay or auto-close is not
		// restarted.
		if(isTriggerIn)
			return;

		isTriggerIn = true;
		Marked();
		// Cancels a pending SetOff or auto TurnOff, so a quick off-then-on does not end up
		// switched off.
		CloseInvoke();

		if(turnOnDelay > 0)
		{
			Invoke("SetOn",turnOnDelay);
		}else{
			SetOn();
		}
	}

	public override void TurnOff ()
	{
		base.TurnOff ();

		if(!isTriggerIn)
			return;

		isTriggerIn = false;
		CloseInvoke();

		if(turnOffDelay > 0)
		{
			Invoke("SetOff",turnOffDelay);
		}else{
			SetOff();
		}
	}

	public override void ResetState ()
	{
		base.ResetState ();
		
		if(resetWhenRevive)
		{
			isTriggerIn = false;
			CloseInvoke();
			SetReset();
		}
	}

	void SetOn()
	{
		int len = turnOns.Length;
		for(int i = 0;i<len;i++)
		{
			turnOns[i].TurnOn();
		}
		
		// auto close
		if(closeTime > 0)
		{
			Invoke ("TurnOff",closeTime);
		}
	}

	void SetOff()
	{
		int len = turnOffs.Length;
		for(int i = 0;i<len;i++)
		{
			turnOffs[i].TurnOff();
		}
	}
	
	/// <summary>
	/// Turns off the turnOns targets, the ones SetOn switched on, rather than turnOffs.
	/// </summary>
	void SetReset()
	{
		int len = turnOns.Length;
		for(int i = 0;i<len;i++)
		{
			turnOns[i].TurnOff();
		}
	}

	void CloseInvoke()
	{
		CancelInvoke("SetOn");
		CancelInvoke("SetOff");
		CancelInvoke("TurnOff");
	}

}
