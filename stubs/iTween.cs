// Replacement for iTween's camera fade: a full-screen fade object whose alpha is tweened over time.
using UnityEngine;

public class iTween : MonoBehaviour {
	static iTween fade;
	public float alpha;
	float from, to, duration, elapsed;

	public static void CameraFadeAdd () {
		if (!fade) fade = new GameObject ("iTween Camera Fade").AddComponent<iTween> ();
	}

	/// <summary>Starts at amount and fades to clear over time.</summary>
	public static void CameraFadeFrom (float amount, float time) {
		Fade (amount, 0, time);
	}

	/// <summary>Fades from where it is to amount over time.</summary>
	public static void CameraFadeTo (float amount, float time) {
		CameraFadeAdd ();
		Fade (fade.alpha, amount, time);
	}

	static void Fade (float start, float end, float time) {
		CameraFadeAdd ();
		fade.from = fade.alpha = start;
		fade.to = end;
		fade.duration = time;
		fade.elapsed = 0;
	}

	void Update () {
		if (elapsed < duration) {
			elapsed += Time.deltaTime;
			alpha = Mathf.Lerp (from, to, elapsed / duration);
		}
	}

	internal override string Describe () {
		return "alpha " + alpha.ToString ("0.##");
	}
}
