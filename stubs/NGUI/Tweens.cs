// Replacement for NGUI's tweeners (UITweener, TweenAlpha, TweenPosition): an enabled tween plays over duration in unscaled time, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1;
	float factor;
	int direction = 1;

	/// <summary>Back to the start of the current direction.</summary>
	public void Reset () {
		factor = direction > 0 ? 0 : 1;
		Sample (factor);
	}

	public void Play (bool forward) {
		direction = forward ? 1 : -1;
		enabled = true;
	}

	void Update () {
		factor = Mathf.Clamp01 (factor + direction * (duration > 0 ? Engine.FrameTime / duration : 1));
		Sample (factor);
		if (direction > 0 ? factor >= 1 : factor <= 0) enabled = false;
	}

	protected abstract void Sample (float factor);
}

public class TweenAlpha : UITweener {
	public float from = 1;
	public float to = 1;

	protected override void Sample (float factor) {
		UIWidget widget = GetComponent<UIWidget> ();
		if (widget != null) widget.alpha = Mathf.Lerp (from, to, factor);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample (float factor) {
		transform.localPosition = Vector3.Lerp (from, to, factor);
	}
}
