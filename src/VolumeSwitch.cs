/*
 * Switches either sound-effect or music volume between 1 and 0, and shows closeState only while
 * muted. Start forces the open state, so volume begins at 1.
 */
using UnityEngine;

public class VolumeSwitch : MonoBehaviour 
{
	public GameObject closeState;
	public bool isAudio; // else is music

	bool isOpen;

	void Start () 
	{
		isOpen = true;
		UpdateVolume ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void UpdateVolume()
	{
		if(isAudio)
		{
			NGUITools.soundVolume = isOpen ? 1 : 0;
		}else{
			EgoTool.musicVolume = isOpen ? 1 : 0;
		}
		
		closeState.SetActive (!isOpen);
	}

	public void OnSwitch()
	{
		isOpen = !isOpen;
		UpdateVolume ();
	}

}
