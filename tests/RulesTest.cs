using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class RulesTest : EngineTest {
	[Fact]
	public void CsvLooksUpCrlfRowsByIdAndName () {
		CSV csv = new CSV ("id,name,time\r\n1,a,60\r\n2,b,90");
		Assert.Equal ("90", csv.GetDataByIdAndName (2, "time"));
		Assert.Equal ("a", csv.GetDataByRowAndName (1, "name"));
		Assert.Equal ("", csv.GetDataByIdAndName (1, "music"));
		Assert.Equal ("", csv.GetDataByIdAndName (3, "name"));
		Assert.Equal ("", csv.GetDataByRowAndName (3, "name"));
		Assert.Equal ("", csv.GetDataByRowAndCol (1, 3));
	}

	[Fact]
	public void LevelVoRoundTripsItsSavedText () {
		LevelVO vo = LevelVO.CreatByString ("3_2");
		Assert.Equal (3, vo.level);
		Assert.Equal (2, vo.star);
		Assert.Equal ("3_2", vo.ToString ());
		Assert.Throws<IndexOutOfRangeException> (() => LevelVO.CreatByString ("3"));
	}

	[Fact]
	public void BitsCountFromOneAndNumbersPadWithZeros () {
		int state = EgoTool.BitAdd (EgoTool.BitAdd (0, 1), 2);
		Assert.Equal (3, state);
		Assert.False (EgoTool.BitCheck (EgoTool.BitDel (state, 2), 2));
		Assert.True (EgoTool.BitCheck (state, 1));
		Assert.Equal ("007", 7.FixZero (3));
		Assert.Equal ("123", 123.FixZero (2));
	}

	[Fact]
	public void FileControllWritesAndReadsLines () {
		FileControll.CreatFile (dataPath, "a.txt", false, new ArrayList { "one", "two" });
		FileControll.CreatFile (dataPath, "a.txt", true, new ArrayList { "three" });
		Assert.Equal (new ArrayList { "one", "two", "three" }, FileControll.LoadFile (dataPath, "a.txt"));
		Assert.Null (FileControll.LoadFile (dataPath, "missing.txt"));
	}

	[Fact]
	public void CheckPointManagerRollsBackAndCommitsMarkedObjects () {
		Box box = Add<Box> ("Box");
		box.transform.position = new Vector3 (1, 2, 0);
		Add<Rigidbody2D> ("Player", "Player");
		Engine.Frame ();
		box.transform.position = new Vector3 (5, 2, 0);
		Engine.Hit ("Box", "Player");
		Engine.Leave ("Box", "Player");
		Engine.Hit ("Box", "Player");
		Assert.Single (CheckPointManager.getInstance.objectList);
		CheckPointManager.getInstance.Reset ();
		Assert.Equal (new Vector3 (1, 2, 0), box.transform.position);
		Assert.Empty (CheckPointManager.getInstance.objectList);

		Engine.Leave ("Box", "Player");
		Engine.Hit ("Box", "Player");
		box.transform.position = new Vector3 (7, 2, 0);
		CheckPointManager.getInstance.Saved ();
		CheckPointManager.getInstance.Reset ();
		Assert.Equal (7, box.transform.position.x);
	}

	[Fact]
	public void LocalizeFillsNumberedPlaceholders () {
		GameObject go = new GameObject ("Localization");
		go.SetActive (false);
		go.AddComponent<Localization> ().languages = new[]{ new TextAsset { name = "English", text = "win = [#1#] got [#2#] stars" } };
		go.SetActive (true);
		Assert.Equal ("Tom got 3 stars", Ego.Localize ("win", "Tom", 3));
		Assert.Equal ("missing [#1#]", Ego.Localize ("missing [#1#]"));
	}
}
