// Replacement for the NGUI widgets the scripts use: UIWidget, UILabel, UISprite, UIImageButton, UIGrid, UICamera.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	[SerializeField] int mHeight = 20;

	public float alpha { get { return color.a; } set { color.a = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }

	internal override string Describe () {
		return color.ToString ();
	}
}

public class UILabel : UIWidget {
	public const int lineHeight = 20;
	[SerializeField] string mText = string.Empty;

	/// <summary>The label grows with its text: one line height a line.</summary>
	public string text {
		get { return mText; }
		set {
			mText = value ?? string.Empty;
			height = mText.Split ('\n').Length * lineHeight;
		}
	}

	internal override string Describe () {
		return "\"" + mText.Replace ("\n", "\\n") + "\" " + base.Describe ();
	}
}

public class UISprite : UIWidget {
	public string spriteName;

	internal override string Describe () {
		return "sprite " + spriteName + " " + base.Describe ();
	}
}

public class UIImageButton : MonoBehaviour {
	/// <summary>A disabled button has its collider off, so it takes no taps.</summary>
	public bool isEnabled {
		get { Collider2D c = collider2D; return c == null || c.enabled; }
		set { Collider2D c = collider2D; if (c != null) c.enabled = value; }
	}

	internal override string Describe () {
		return isEnabled ? "button on" : "button off";
	}
}

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200;
	public bool repositionNow;

	void Update () {
		if (repositionNow) {
			repositionNow = false;
			int i = 0;
			foreach (Transform child in transform.Cast<Transform> ().Where (t => t.gameObject.activeSelf).OrderBy (t => t.name, System.StringComparer.Ordinal)) {
				child.localPosition = new Vector3 (cellWidth * i++, 0, 0);
			}
		}
	}
}

[RequireComponent (typeof(Camera))]
public class UICamera : MonoBehaviour {
	public bool stickyPress;

	/// <summary>The UI camera whose Camera draws the given layer.</summary>
	public static UICamera FindCameraForLayer (int layer) {
		return FindObjectsOfType (typeof(UICamera)).Cast<UICamera> ().FirstOrDefault (c => (c.camera.cullingMask & (1 << layer)) != 0);
	}
}
