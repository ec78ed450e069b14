using UnityEngine;

public class Jewel : Food {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Adds this jewel to the level score before Food hides it.
	/// </summary>
	protected override void SendResult() {
		GUIControl.Score.CollectJewel(gameObject);
	}
}
