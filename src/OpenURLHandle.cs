/*
 * When OpenURL is called, opens the configured url through EgoTool.OpenURL, and does nothing if
 * the field is empty.
 */
using UnityEngine;

public class OpenURLHandle : MonoBehaviour {
	public string url = string.Empty;

	void Start () {
	}
	
	void Update () {
	}
	
	public void OpenURL(){
		if(!string.IsNullOrEmpty(url)){
			EgoTool.OpenURL(url);
		}
	}
}
