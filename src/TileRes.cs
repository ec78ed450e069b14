/*
 * Holds one tilemap's settings as public fields that are serialized but hidden from the Inspector.
 * Its defaults are 100 pixels per unit, polygon matching on with layer name "Ground_Polygon", and
 * clearing before creation.
 */
using UnityEngine;

public class TileRes : MonoBehaviour
{
		/// <summary>
		/// Public fields serialize anyway, so SerializeField here only pairs with HideInInspector.
		/// </summary>
		[SerializeField][HideInInspector]
		public Sprite tileset;
		
		[SerializeField][HideInInspector]
		public TextAsset tilemapdata;

		[SerializeField][HideInInspector]
		public int layerID = 0;
		
		[SerializeField][HideInInspector]
		public PhysicsMaterial2D material;

		[SerializeField][HideInInspector]
		public Material tileMaterial;

		[SerializeField][HideInInspector]
		public Transform tileParent;
		
		[SerializeField][HideInInspector]
		public bool refreshRightNow = false;

		[SerializeField][HideInInspector]
		public float pixelsToUnits = 100f;
		[HideInInspector][SerializeField]
		public bool matchPolygon = true;

		[HideInInspector][SerializeField]
		public string polygonLayerName = "Ground_Polygon";

		[SerializeField][HideInInspector]
		public bool cleanBeforeCreat = true;

		[HideInInspector][SerializeField]
		public bool mathTileLayerName = true;

		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{

		}
}
