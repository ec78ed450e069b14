using UnityEngine;

/// <summary>
/// Zone that turns on when a tagged collider enters; staying and leaving do nothing.
/// </summary>
public class TriggerArea : TriggerControll {

	protected string[] triggerTags = new string[]{"Player"};
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay2D(Collider2D coll){
		//持续触发无效果
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(System.Array.IndexOf(triggerTags,coll.tag) != -1){
			//可触发
			TurnOn();
		}
	}
}
