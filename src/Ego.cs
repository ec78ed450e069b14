/*
 * Static hub for game flow: level loading, checkpoints, pause and resume, music ducking, camera
 * fade and focus, sound and localized text. Four static flags combine in MoveEnabled: GotoLevel
 * clears ready, finished and focus, LevelReady sets ready, FinishLevel sets finished,
 * CameraFocusTo sets focus and pausing sets pause. MainControl and CameraFollow are looked up on
 * first use and cached.
 */
using UnityEngine;
using System.Collections;

public static class Ego
{
		public static bool inited = false;
		public static bool isShowAdSpot = false;
		public delegate void PauseHandle();
		public delegate void ResumeHandle();
		public static event PauseHandle On_PauseHandle;
		public static event ResumeHandle On_ResumeHandle;
		static Vector3 checkPoint;
		static GameObject currentPointObject;
		static bool hasSavePoint = false;
		static int currentLevel = 0;
		static MainControl mainControl;
		static float lastMusicVolume = 0;
		static CameraFollow cameraFollow;
		static float cameraFollowSpeed;
		static bool isPause = false;
		static bool isFinishLevel = false;
		static bool isReadyLevel = false;
		static bool isCameraFocus = false;
		public enum TipTime { TIME_SHORT }

		public static void Init ()
		{
				if (inited) {
						return;
				}
				inited = true;
		}

		public static void GotoLevel (int level)
		{
				// A level that is not opened is ignored without notice; otherwise the scene named
				// "level" plus the number loads.
				if (IsLevelOpened (level)) {
						// isPause is not part of this reset; only ResumeGame clears it.
						ResetStatus();
						currentLevel = level;
						Application.LoadLevel ("level" + level);
				}
		}
		

		static void ResetStatus ()
		{
				isReadyLevel = false;
				isFinishLevel = false;
				isCameraFocus = false;
		}

		public static void RestartLevel ()
		{
				GotoLevel (currentLevel);
		}
	
		/// <summary>
		/// Records the position, snapshots the score through SaveByCollect and tells
		/// CheckPointManager to save the objects' state.
		/// </summary>
		public static void SaveCheckPoint (Vector3 pos)
		{
				hasSavePoint = true;
				checkPoint = pos;
				GUIControl.Score.SaveByCollect ();
				CheckPointManager.getInstance.Saved ();
		}

		public static void SaveCheckPoint (Vector3 pos, GameObject checkPointObject) {
				// Only when a different checkpoint object was saved before does that one get
				// UnSave. Saving the same one again still stores the new position and score.
				if (currentPointObject == null || !IsSameCheckPoint (checkPointObject)) {
						if (currentPointObject != null) {
								currentPointObject.GetComponent<CheckPoint>().UnSave();
						}
				}
				SaveCheckPoint (pos);
				currentPointObject = checkPointObject;
		}

		public static bool IsSameCheckPoint(GameObject checkPointObject) {
				return currentPointObject != null && currentPointObject.Equals(checkPointObject);
		}

		public static void ReplayFromCheckPoint ()
		{
				// With a save point the score and objects are restored and the player reborn
				// there; without one the whole level restarts.
				if (hasSavePoint) {
						GUIControl.Score.ResetByCollect ();
						CheckPointManager.getInstance.Reset ();
						Player player = GameObject.Find ("Player").GetComponent<Player> ();
						player.Reborn (checkPoint);
				} else {
						RestartLevel ();
				}
		}
	
		public static void LevelReady ()
		{
				// Clears the previous level's checkpoint, then saves the player's starting spot,
				// so after this there is always a save point.
				hasSavePoint = false;
				currentPointObject = null;
				SaveCheckPoint (GameObject.Find ("Player").transform.position);
				GUIControl.Score.ResetScore (currentLevel);
				CheckPointManager.getInstance.Clear ();

				isReadyLevel = true;
				GUIControl.ChangeSceneUI (SceneState.Game);
				GUIControl.CloseAllWindow ();
				GUIControl.ShowTouch ();
		}

		public static void GoToMainScene ()
		{
				CameraFadeIn (0.5f);
				ChangeScene (SceneState.Main);
				GUIControl.CloseAllWindow ();
		}

		public static void ChangeScene (SceneState scene)
		{
				GameObject level = GUIControl.FindGameObject ("Level");
				if (level) {
						Object.Destroy (level);
				}
				GUIControl.ChangeSceneUI (scene);
		}
	
		public static void FinishLevel ()
		{
				FinishLevel (currentLevel);
		}
	
		public static void FinishLevel (int level)
		{
				isFinishLevel = true;
				GUIControl.Score.Freezing ();
				CheckPointManager.getInstance.Clear ();
				// ReachLevel never moves backward: finishing level 3 while at 5 keeps 5. The star
				// count also keeps the best, so 2 stored and 3 earned stores 3.
				LevelData.ReachLevel = Mathf.Max (level + 1, Ego.ReachLevel);
				LevelVO data = LevelData.GetLevelDataOrCreat (level);
				data.level = level;
				data.star = Mathf.Max(data.star, GUIControl.Score.Star);
				LevelData.SetLevelData (level, data, true);
				Debug.Log("当前关卡获得星级为：" + GUIControl.Score.Star);
		}

		public static void ExitFromLevel ()
		{
				GUIControl.CloseAllWindow ();
				ChangeScene (SceneState.LevelSelect);
		}

		public static void GoToNextLevel ()
		{
				GotoLevel (currentLevel + 1);
		}

		public static void PlayAudio (AudioClip clip) {
				PlayAudio (clip, 1);
		}

		public static void PlayAudio (AudioClip clip, float volume) {
				NGUITools.PlaySound (clip, volume);
		}

		public static void Quit ()
		{
				EgoTool.Quit ();
		}
	
		public static void PauseGame ()
		{
				isPause = true;
				// A zero time scale also stalls WaitForSeconds coroutines such as CameraFocusTo
				// until resume.
				Time.timeScale = 0;
				MusicBeQuiet ();
				GUIControl.CloseTouch ();
				if(On_PauseHandle != null) {
						On_PauseHandle();
				}
				AdScript.GetInstance().ShowSpot();
		}
	
		public static void ResumeGame ()
		{
				isPause = false;
				Time.timeScale = 1;
				MusicUnBeQuiet ();
				GUIControl.ShowTouch ();
				if(On_ResumeHandle != null) {
						On_ResumeHandle();
				}
		}

	
		public static void MusicBeQuiet ()
		{
				// Ducks to a fixed 0.5 only when music is on, remembering the old volume. Volume 1
				// goes to 0.5, and resume brings back 1.
				if (EgoTool.musicVolume > 0) {
						lastMusicVolume = EgoTool.musicVolume;
						EgoTool.musicVolume = 0.5f;
				}
		}

		public static void MusicUnBeQuiet ()
		{
				// Zeroing lastMusicVolume makes a second restore do nothing.
				if (lastMusicVolume > 0) {
						EgoTool.musicVolume = lastMusicVolume;
						lastMusicVolume = 0;
				}
		}

		public static void CameraFadeIn (float time = 1f)
		{
				// Fades do nothing when no MainControl or camera fade exists.
				if (MainControl && MainControl.cameraFade != null) {
						MainControl.cameraFade.CameraFadeIn (time);
				}
		}

		public static void CameraFadeOut (float time = 1f)
		{
				if(MainControl && MainControl.cameraFade != null) {
						MainControl.cameraFade.CameraFadeOut (time);
				}

		}

		/// <summary>
		/// Must run through StartCoroutine. isCameraFocus blocks MoveEnabled until resetTime
		/// seconds pass and the camera returns to the player.
		/// </summary>
		public static IEnumerator CameraFocusTo (GameObject go, float resetTime, float speed = 0.01f)
		{
				isCameraFocus = true;
				CameraFollow.target = go;
				CameraFollow.tweenSpeed = speed;
				yield return new WaitForSeconds(resetTime);
				CameraFocusToPlayer ();
		}

		public static IEnumerator Settimeout(System.Action handle, float delay) {
				yield return new WaitForSeconds(delay);
				handle();
		}
	
		public static void CameraFocusToPlayer ()
		{
				GameObject player = GameObject.Find ("Player");
				isCameraFocus = false;
				CameraFollow.target = player;
				// Restores the speed recorded on the first CameraFollow access.
				CameraFollow.tweenSpeed = cameraFollowSpeed;
		}
	
		public static void ShowAlertDialog (string goName, string title, string message, string positiveLabel, string neutralLabel, string negativeLabel, string positiveHandle, string neutralHandle, string negativeHandle)
		{
				YouMiADSDK.ShowAlertDialog (goName, title, message, positiveLabel, neutralLabel, negativeLabel, positiveHandle, neutralHandle, negativeHandle);
		}
	
		public static void ShowTipsInUiThread (string message, int duration)
		{
				YouMiADSDK.ShowTipsInUiThread (message, duration);
				Debug.Log("【系统提示】：" + message);
		}
	
		public static void ShowTipsInUiThread (string message)
		{
				ShowTipsInUiThread (message, 1);
		}
	
		/// <summary>
		/// Replaces [#1#], [#2#] and so on with the arguments in order: "Got [#1#] of [#2#]" with 3
		/// and 5 gives "Got 3 of 5".
		/// </summary>
		public static string Localize (string key, params object[] param)
		{
				string result = Localization.Localize (key);
				for (int i = 0, length = param.Length; i < length; i++) {
						string obj = param [i].ToString ();
						result = result.Replace ("[#" + (i + 1) + "#]", obj);
				}
				return result;
		}

		public static bool IsLevelOpened (int level)
		{
				// A level must pass LevelData's own check and lie within both the reached level
				// and the total count.
				return LevelData.IsLevelCanIn (level) && level <= ReachLevel && level <= TotalLevel;
		}
	
		public static bool IsNextLevelOpened {
				get {
						return IsLevelOpened (currentLevel + 1);
				}
		}

		public static bool IsAllLevelFinished {
				get {
						return ReachLevel >= TotalLevel;
				}
		}
	
		public static int ReachLevel {
				get {
						return LevelData.ReachLevel;
				}
		}

		public static int TotalLevel {
				get {
						return MainControl.totalLevel;
				}
		}

		public static MainControl MainControl {
				get {
						// Unity's object truth test also fails for a destroyed object, so a lost
						// MainControl is searched for again.
						if (!mainControl) {
								mainControl = Object.FindObjectOfType<MainControl> ();
						}
						return mainControl;
				}
		}
	
		public static CameraFollow CameraFollow {
				get {
						if (!cameraFollow) {
								cameraFollow = Camera.main.GetComponent<CameraFollow> ();
								cameraFollowSpeed = cameraFollow.tweenSpeed;
						}
						return cameraFollow;
				}
		}
	
		public static int CurrentLevel {
				get {
						return currentLevel;
				}
		}

		/// <summary>
		/// Movement needs a ready level that is not finished, paused or held by a camera focus.
		/// </summary>
		public static bool MoveEnabled {
				get {
					return isReadyLevel && !isFinishLevel && !isCameraFocus && !isPause;
				}
		}

	
}
