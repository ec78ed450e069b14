/*
 * Stores level-building settings in private serialized fields hidden from the Inspector and
 * exposed through properties. SpriteLayer treats -1 as unset and resolves it to the "Ground" layer
 * index on first read.
 */
using UnityEngine;

public class LevelRes : MonoBehaviour
{
		[SerializeField]
		[HideInInspector]
		private TextAsset config;
		[HideInInspector][SerializeField]
		private PhysicsMaterial2D material;
		[HideInInspector][SerializeField]
		private int spriteLayer = -1;
		[SerializeField][HideInInspector]
		private string sortingLayerName = "Ground";

		public TextAsset Config {
				get {
						return config;
				}
				set {
						config = value;
				}
		}

		public PhysicsMaterial2D Material {
				get {
						return material;
				}
				set {
						material = value;
				}
		}

		public int SpriteLayer {
				get {
						// NameToLayer also returns -1 when no "Ground" layer exists, and then this
						// lookup repeats on each read.
						if (spriteLayer == -1) {
								spriteLayer = LayerMask.NameToLayer ("Ground");
						}
						return spriteLayer;
				}
				set {
						spriteLayer = value;
				}
		}

		public string SortingLayerName {
				get {
						return sortingLayerName;
				}
				set {
						sortingLayerName = value;
				}
		}

		// Use this for initialization
		void Awake ()
		{
		}
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
