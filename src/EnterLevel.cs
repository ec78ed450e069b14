using UnityEngine;

public class EnterLevel : MonoBehaviour {

	public int level = 1;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Meant to be called from a UI event with the inspector level number.
	/// </summary>
	public void OnEnterLevel(){
		Ego.GotoLevel(level);
	}
}
