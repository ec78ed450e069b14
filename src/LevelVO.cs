/*
 * Saved progress for one level, holding its number and star count, written as "level_star" text so
 * LevelData can store many levels in one PlayerPrefs string.
 */
using UnityEngine;

public class LevelVO {
	public int level;
	public int star;

	public LevelVO ()	{
	}

	public static string KEY = "_";

	public override string ToString() {
		string[] keys = new string[2];
		keys [0] = level.ToString ();
		keys [1] = star.ToString ();
		return string.Join (KEY, keys);
	}
		
	public void CommiteByString(string str) {
		string[] splitStr = str.Split(new string[] { KEY }, System.StringSplitOptions.None);
		// Level 3 with 2 stars round-trips through "3_2"; a string without the separator makes the
		// second read throw.
		level = int.Parse (splitStr [0]);
		star = int.Parse (splitStr [1]);
	}

	public static LevelVO CreatByString(string str){
		LevelVO vo = new LevelVO ();
		vo.CommiteByString (str);
		return vo;
	}
}
