/*
 * Drives the game the way a player would. Boot loads the first scene and passes the splash. Select
 * and Enter walk the menus to a chapter or a level. The other helpers read objects back by their
 * hierarchy path. Every helper is static except Restart, which needs this instance's dataPath so
 * that saved progress survives the fresh engine.
 */
using System.Linq;
using UnityEngine;

/// <summary>Plays the game from the example's scenes as a player would, with the example's commands.</summary>
public abstract class GameTest : EngineTest {
	protected static void Boot () {
		Scenes.Register ();
		Engine.LoadScene (0);
		Engine.Send ("Splash", "Next");
		Engine.Wait (2);
	}

	protected void Restart () {
		Engine.Reset (dataPath);
		Boot ();
	}

	protected static void Select (int chapter) {
		Engine.Send ("Main/Start", "OnClick");
		Engine.Send ("LevelSelect/Chapters/Chapter" + chapter, "SelectChapter");
		Engine.Wait (0.1f);
	}

	protected static void Enter (int level) {
		// Chapters hold three levels each: level 4 gives (4 - 1) / 3 + 1 = 2, and its item is
		// named 04-LevelItem.
		Select ((level - 1) / 3 + 1);
		Engine.Send ("LevelSelect/Levels/" + level.ToString ("00") + "-LevelItem", "OnEnterLevel");
		Engine.Wait (0.1f);
	}

	/// <summary>The back button, and the frame that reads it.</summary>
	protected static void Back () {
		Engine.Key (KeyCode.Escape);
		Engine.Wait (0.02f);
	}

	protected static void Die () {
		Engine.Wait (1.1f);
		// Tests count this drop to y -8 as a fall: afterwards a heart goes off and the fall sound
		// is printed.
		Find ("Level/Player").transform.position = new Vector3 (0, -8, 0);
		Engine.Wait (0.1f);
	}

	protected static GameObject Find (string path) {
		return GameObject.Find (path);
	}

	protected static string Text (string path) {
		return Find (path).GetComponent<UILabel> ().text;
	}

	protected static string Sprite (string path) {
		return Find (path).GetComponent<UISprite> ().spriteName;
	}

	protected static string[] Children (string path) {
		// Only active children are counted, so hidden hearts or jewels drop out, and the result
		// keeps transform order.
		return Find (path).transform.Cast<Transform> ().Where (t => t.gameObject.activeSelf).Select (t => t.GetComponent<UISprite> ().spriteName).ToArray ();
	}

	protected static bool Printed (string start) {
		return Engine.Lines.Any (l => l.StartsWith (start));
	}

	protected static Vector2 Velocity () {
		return Find ("Level/Player").GetComponent<Rigidbody2D> ().velocity;
	}
}
