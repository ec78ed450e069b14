using UnityEngine;

/// <summary>
/// Attach this script as a parent of some UI element (such as a UIPanel) to create
/// a new viewport rectangle that can be made to automatically fit within the specified edges.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera		mCam;
	
	void Start ()
	{
		mCam = camera;
		
		if (sourceCamera == null) sourceCamera = Camera.main;
		
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Calculate the viewport rectangle as a percentage
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the rect's y comes from bottomRight. Example: on a
			// 400x1000 screen, topLeft (100,500) and bottomRight (300,200) give (0.25, 0.2, 0.5,
			// 0.3).
			Rect rect = new Rect(p0.x / Screen.width, p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);

			// fullSize is the orthographic size when the rect spans the full screen height.
			float size = fullSize * rect.height;

			// Assign only on change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
