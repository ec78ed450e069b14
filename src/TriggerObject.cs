/*
 * Base trigger that records its on or off state and whether any camera currently renders it.
 */
using UnityEngine;

public class TriggerObject : EgoObject 
{

	protected bool isTurnOn;
	protected bool isVisible;

	public virtual void TurnOn()
	{
		isTurnOn = true;
	}

	public virtual void TurnOff()
	{
		isTurnOn = false;
	}

	void OnBecameVisible()
	{
		isVisible = true;
	}
	
	void OnBecameInvisible()
	{
		isVisible = false;
	}

}
