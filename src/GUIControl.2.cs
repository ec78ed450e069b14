using UnityEngine;

public enum SceneState
{
	/// <summary>
	/// None is -1 so the real scenes start at 0 and can index arrays.
	/// </summary>
	None = -1,
	Main = 0,
	Game,
	Result,
	LevelSelect,
	Credit
}

public enum WindowState
{
	/// <summary>
	/// None is -1, leaving 0 for the first real window.
	/// </summary>
	None = -1,
	Quit = 0,
	Pause,
	Credit,
	LevelSelect,
	Revive
}
