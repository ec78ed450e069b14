/*
 * Indexes the main scene's screens in the order of MainControl's totalScene; None is -1.
 */
using UnityEngine;

public enum SceneState
{
	None = -1,
	Main = 0,
	Game,
	Result,
	LevelSelect,
	Credit
}
