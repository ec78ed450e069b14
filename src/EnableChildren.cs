using UnityEngine;

public class EnableChildren : TriggerObject {

	public bool includeSelf = false;

	Transform[] children;

	void Awake(){
		// The list is taken in Awake, inactive children too, and includes this object's own transform.
		children = GetComponentsInChildren<Transform>(true);
	}

	public override void TurnOn ()
	{
		base.TurnOn ();
		SetChildrenActive(true);
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
		SetChildrenActive(false);
	}

	void SetChildrenActive(bool value){
		foreach(Transform child in children){
			// The owner is skipped unless includeSelf is set, so it stays active while its
			// children switch.
			if(child.gameObject.Equals(gameObject) && !includeSelf) continue;
			child.gameObject.SetActive(value);
		}
	}


}
