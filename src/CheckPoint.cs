/*
 * A trigger zone that saves the player's progress. A player entering who passes CheckActivate gets
 * the sprite made opaque, the attached audio played and this position sent to Ego.SaveCheckPoint.
 * UnSave, which Ego calls when another checkpoint is saved, restores the sprite's starting color.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
		private bool isIn;
		SpriteRenderer sprite;
		Color originalColor;
	
		// Use this for initialization
		void Start ()
		{
				sprite = GetComponent<SpriteRenderer> ();
				originalColor = sprite.color;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnTriggerEnter2D (Collider2D collider)
		{
				if (collider.CompareTag ("Player")) {
						Player player = collider.GetComponent<Player>();

						// isIn stays set until the player leaves, so standing inside saves only
						// once per entry.
						if(!isIn && player.CheckActivate()) {
								isIn = true;
								Color color = sprite.color;
								color.a = 255;
								sprite.color = color;
								
								if (audio) {
										Ego.PlayAudio(audio.clip, audio.volume);
								}
								Ego.SaveCheckPoint (transform.position, gameObject);
						}
				}
		}

		void OnTriggerExit2D (Collider2D collider)
		{
				if (collider.CompareTag ("Player")) {
						isIn = false;
				}
		}

		public void UnSave() 
		{				
				sprite.color = originalColor;
		}
}
