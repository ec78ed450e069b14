using UnityEngine;

/// <summary>
/// This script is used to turn on/off the effect of the objects.
/// </summary>
public class DisableEffect : TriggerObject {
	public SpriteRenderer sprite;//the sprite renderer to change alpha
	public Collider2D col;//the collider to turn on/off
	private Color spColor;

	[Range(0, 1)]
	public float disableAlpha = 0.5f;//the disabled alpha

	void Start () {
	}

	void Awake () {
		if (sprite == null) {
			sprite = GetComponent<SpriteRenderer>();
		}
		// Caches the colour set before any switching; TurnOn restores it and TurnOff keeps its
		// RGB, so later runtime tint changes are overwritten.
		spColor = sprite.color;
	}

	/// <summary>
	/// Turns on the effect.
	/// </summary>
	public override void TurnOn () {
		base.TurnOn ();
		// Checks the component's own enabled flag; while disabled, the base switch still runs but
		// look and collider stay unchanged.
		if (enabled) {
			sprite.color = spColor;
			// Col is optional; without it only the sprite dims.
			if (col != null) {
				col.enabled = true;
			}
		}
	}

	/// <summary>
	/// Turns off the effect.
	/// </summary>
	public override void TurnOff () {
		base.TurnOff ();
		if (enabled) {
			// Only alpha changes, e.g. white at disableAlpha 0.5 becomes (1,1,1,0.5).
			Color newColor = new Color(spColor.r, spColor.g, spColor.b, disableAlpha);
			sprite.color = newColor;
			if (col != null) {
				col.enabled = false;
			}
		}
	}

	/// <summary>
	/// Transforms to turn on
	/// </summary>
	private void TransformTurnOn () {
		TurnOn();
	}

	/// <summary>
	/// Transforms to turn off.
	/// </summary>
	private void TransformTurnOff () {
		TurnOff();
	}
}
