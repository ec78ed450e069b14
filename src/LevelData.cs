/*
 * Holds level and chapter settings read from the "level" and "chapter" CSV text assets in
 * Resources, plus the player's progress kept in PlayerPrefs: the highest reached level and one
 * LevelVO per level with its star count. Init must run before any lookup, and later calls return
 * at once. Progress is stored as LevelVO strings joined by "|". The star total is recomputed from
 * every stored LevelVO whenever one is loaded or set. Chapter access combines a chapter's isOpen
 * cell with whether that total meets its needStar value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class LevelData {
	private static CSV levelCSV;
	private static CSV chapterCSV;
	/// <summary>
	/// Set only after progress and both CSV files have loaded; screens check IsInit before reading
	/// config.
	/// </summary>
	private static bool isInit = false;
	
	private static int reachLevel = 1;
	private static Dictionary<int, LevelVO> levelVos = new Dictionary<int, LevelVO>();
	
	private static int totalStar = 0;
	
	public static void Init() {
		if (isInit) {
			return;
		}
		
		LoadFile ();
		LoadLevelConfig ();
		LoadChapterConfig ();

		isInit = true;
	}
	
	private static void LoadLevelConfig() {
		TextAsset fileInfo = Resources.Load("level", typeof(TextAsset))as TextAsset;
		levelCSV = new CSV(fileInfo.text);
	}
	
	private static void LoadChapterConfig() {
		TextAsset fileInfo = Resources.Load("chapter", typeof(TextAsset))as TextAsset;
		chapterCSV = new CSV(fileInfo.text);
	}
	
	public static string GetLevelConfig(int id, string key) {
		return levelCSV.GetDataByIdAndName(id, key);
	}
	
	public static void SetLevelData(int id, LevelVO vo , bool save){
		if (!levelVos.ContainsKey (id)) {
			levelVos.Add (id, null);
		}
		levelVos [id] = vo;
		// The total is rebuilt from all levels rather than adjusted, so replacing a level's VO
		// never counts its old stars twice.
		UpdateTotalStar ();
		// Without save the change stays only in memory until a later call that saves.
		if(save)SaveFile ();
	}
	public static void SetLevelData(int id, LevelVO vo ){
		SetLevelData (id, vo, false);
	}
	
	private static void LoadFile(){
		if(PlayerPrefs.HasKey("reachLevel")){
			reachLevel = PlayerPrefs.GetInt ("reachLevel");
		}
		
		if(PlayerPrefs.HasKey("levels")){
			string voList = PlayerPrefs.GetString ("levels");
			// Each piece is one LevelVO in level_star form; a later piece with the same level
			// replaces an earlier one.
			string[] vos = voList.Split(new string[] { "|" }, System.StringSplitOptions.None);
			foreach(string voS in vos){
				LevelVO vo = LevelVO.CreatByString(voS);
				levelVos[vo.level] = vo;
			}
			UpdateTotalStar();
		}
	}
	
	private static void SaveFile(){
		
		ArrayList vos = new ArrayList ();
		foreach(LevelVO vo in levelVos.Values){
			vos.Add(vo.ToString());
		}
		// For two levels with 3 and 1 stars this can write "1_3|2_1".
		string voList = string.Join ("|", (string[])vos.ToArray (typeof(string)));
		PlayerPrefs.SetString ("levels", voList);
		PlayerPrefs.SetInt ("reachLevel", reachLevel);
	}
	
	public static LevelVO GetLevelData(int id){
		if (!levelVos.ContainsKey (id)) {
			return null;
		}
		return levelVos [id];
	}
	
	private static void UpdateTotalStar(){
		totalStar = 0;
		foreach(LevelVO vo in levelVos.Values){
			totalStar += vo.star;
		}
	}

	public static LevelVO GetLevelDataOrCreat(int id){
		LevelVO vo = GetLevelData (id);
		if (vo == null) {
			// The new VO is not stored; it reaches the dictionary only if it is passed to
			// SetLevelData.
			vo = new LevelVO ();
		}
		return vo;
	}
	
	public static string GetLevelTitle(int id){
		int chapter = GetChapterByLevel (id);
		string level = GetLevelConfig (id,"level");
		// A level in chapter 2 whose level cell is 5 yields "2-5".
		return chapter + "-" + level;
	}
	
	public static int GetChapterByLevel(int id){
		string chapter = GetLevelConfig (id, "chapter");
		return int.Parse(chapter);
	}
	
	public static string GetChapterConfig(int id, string key) {
		return chapterCSV.GetDataByIdAndName(id, key);
	}

	public static bool GetChapterIsOpen(int id){
		int isOpen = int.Parse (GetChapterConfig (id, "isOpen"));
		return isOpen != 0;
	}
	
	//是否符合章节开启条件
	public static int GetChapterState(int chapter){
		string isOpenStr = GetChapterConfig (chapter, "isOpen");
		int state = ChapterState.NotOpened;
		// An empty or missing isOpen cell is treated as a chapter that does not exist, so the
		// state stays NotOpened.
		if(!string.IsNullOrEmpty(isOpenStr)){
			bool isOpen = GetChapterIsOpen(chapter);
			int needStar = int.Parse(GetChapterConfig (chapter, "needStar"));
			// Stars are compared with the global total, not with stars earned inside this chapter.
			bool enough = TotalStar >= needStar;
			if(isOpen){
				state = EgoTool.BitAdd(state, ChapterState.Opened);
			}
			if(enough){
				state = EgoTool.BitAdd(state, ChapterState.StarEnough);
			}
		}
		
		return state;
	}
	
	//是否可以进入章节
	public static bool IsChapterCanIn(int chapter){
		int state = GetChapterState (chapter);
		// Both flags are required; an opened chapter without enough stars still refuses entry.
		bool opened = EgoTool.BitCheck (state, ChapterState.Opened);
		if (!opened) {
			return false;
		}
		bool starEnough = EgoTool.BitCheck (state, ChapterState.StarEnough);
		if (!starEnough) {
			return false;
		}
		return true;
	}
	
	//是否可以进入关卡
	public static bool IsLevelCanIn(int id){
		int chapter = GetChapterByLevel (id);
		return IsChapterCanIn (chapter);
	}
	
	public static int ReachLevel {
		get {
			return reachLevel;
		}
		set {
			reachLevel = value;
		}
	}

	public static int TotalStar{
		get{
			return totalStar;
		}
	}
	
	public static bool IsInit{
		get{
			return isInit;
		}
	}
}
