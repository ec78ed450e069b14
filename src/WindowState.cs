/*
 * Names the windows; None is -1, Quit is 0, and later ones count upward.
 */
using UnityEngine;

public enum WindowState
{
	None = -1,
	Quit = 0,
	Pause,
	Credit,
	LevelSelect,
	Revive
}
