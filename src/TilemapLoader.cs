/*
 * Plain serializable classes shaped like a tile map's data. A map holds its size in tiles, its
 * tile size, layers and tilesets; a layer holds tile data or placed objects; a tileset holds image
 * size, margin and spacing.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Tilemap
{
		public int width;
		public int height;
		public int tileheight;
		public int tilewidth;
		public int version;
		public TilemapLayer[] _layers;
		public string orientation;
		/// <summary>
		/// Unity's own serializer skips Dictionary fields, so these properties hold only what other
		/// code fills in.
		/// </summary>
		public Dictionary<string,string> properties;
		public TilemapTileset[] tilesets;

		/// <summary>
		/// Wraps _layers, the field that is actually serialized.
		/// </summary>
		public TilemapLayer[] layers {
				set {
						_layers = value;
				}
				get {
						return _layers;
				}
		}
}

[System.Serializable]
public class TilemapLayer
{
		public string name;
		public string type;
		public int[] data;
		public int width;
		public int height;
		public int x;
		public int y;
		public bool visible;
		public float opacity;
		public TilemapObject[] objects;
}


[System.Serializable]
public class TilemapObject
{
		public int x;
		public int y;
		public int width;
		public int height;
		public string type;
		public bool visible;
		public Dictionary<string,string> properties;
}

[System.Serializable]
public class TilemapTileset
{
		public int firstgid;
		public int imageheight;
		public int imagewidth;
		public int margin;
		public int spacing;
		public int tileheight;
		public int tilewidth;
		public string image;
		public string name;
		public Dictionary<string,string> properties;
}
