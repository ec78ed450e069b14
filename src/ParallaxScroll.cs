/*
 * Scrolls two layers horizontally by texture offset. Each frame both take the shared offset times
 * their own speed, so with offset 10 the background moves 0.2 and the foreground 0.6.
 */
using UnityEngine;

public class ParallaxScroll : MonoBehaviour {
	public float offset;
	
	public Renderer background;
	public Renderer foreground;
	
	public float backgroundSpeed = 0.02f;
	public float foregroundSpeed = 0.06f;

	void Start () {
	}
	
	void Update () {
		
		float backSpeed = offset * backgroundSpeed;
		float foreSpeed = offset * foregroundSpeed;
		
		background.material.mainTextureOffset = new Vector2 (backSpeed, 0);
		foreground.material.mainTextureOffset = new Vector2 (foreSpeed, 0);
	}
}
