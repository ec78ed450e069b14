/*
 * Lowers a sprite's alpha by speed every frame and moves it by transformBy, until alpha reaches
 * alphaTo. It then stops and sends DisAppearComplete to this object and its ancestors. Awake
 * caches the starting color and position, which ResetState restores.
 */
using UnityEngine;

public class TweenDisAppear : MonoBehaviour 
{

	private SpriteRenderer sprite;
	public float speed = 0.05f;
	public Vector3 transformBy = new Vector3(0f,0f,0f);
	private bool isPlay;
	public float alphaTo;

	private Color spColor;
	private Color curColor;
	private Vector3 original;

	void Awake()
	{
		sprite = GetComponent<SpriteRenderer>();
		spColor = sprite.color;

		original = transform.position;
	}

	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(isPlay)
		{
			// The fade counts frames, not time: with alpha 1, speed 0.05 and alphaTo 0 it ends
			// after about 20 frames.
			curColor.a -= speed;
			transform.Translate(transformBy);

			if(curColor.a <= alphaTo)
			{
				curColor.a = alphaTo;
				Stop();
				Complete();
			}
			sprite.color = curColor;
		}
	}

	public void Play()
	{
		if(isPlay)
			return;

		isPlay = true;

		ResetState();
	}

	public void Stop()
	{
		if(!isPlay)
			return;

		isPlay = false;
	}

	void Complete()
	{
		SendMessageUpwards("DisAppearComplete",SendMessageOptions.DontRequireReceiver);
	}

	public void ResetState(bool resetPos = false)
	{
		sprite.color = spColor;
		curColor = spColor;

		if(resetPos)
		{
			transform.position = original;
		}
	}
}
