/*
 * Level goal that opens once when an active player reaches it. It fires the isOpen animator
 * trigger, tells Ego the level is finished, and 0.1 seconds later switches the UI to the result
 * scene.
 */
using UnityEngine;

public class GoalTarget : MonoBehaviour {

	private Animator animator;

	private bool isOpen;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D collider){
		if(!isOpen && collider.CompareTag("Player")){
			Player player = collider.GetComponent<Player>();
			if(player.CheckActivate()){
				Open();
			}
		}
	}

	void Open(){
		isOpen = true;
		animator.SetTrigger("isOpen");
		//末尾显示胜利界面
		FinishLevel();
	}

	void FinishLevel(){
		Ego.FinishLevel();
		Invoke("ShowResult", 0.1f);
	}

	void ShowResult(){
		GUIControl.ChangeSceneUI (SceneState.Result);
	}
}
