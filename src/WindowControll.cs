using UnityEngine;

/// <summary>
/// Button target that opens or closes one window by its WindowState value.
/// </summary>
public class WindowControll : MonoBehaviour 
{

	public WindowState windowName;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Show()
	{
		GUIControl.OpenWindow(windowName);
	}

	public void Close()
	{
		GUIControl.CloseWindow(windowName);
	}

}
