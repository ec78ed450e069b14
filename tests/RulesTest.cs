/*
 * Unit tests that pin down the observable rules of the game's helpers and components, running on
 * the EngineTest base fixture. Plain helpers (CSV lookup, level text, bit flags, zero padding,
 * file lines, localization) are called directly. Components are set up on new objects, and time
 * and physics are then driven through Engine.Frame, Engine.Wait, Engine.Hit and Engine.Leave. Each
 * test then asserts on transforms, Animator values, sprite names or the audio lines collected in
 * Engine.Lines.
 */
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
		// A trailing CRLF must not create a readable second data row.
		csv = new CSV ("id,name\r\n1,a\r\n");
		Assert.Equal ("", csv.GetDataByRowAndCol (2, 1));
		Assert.Equal ("", csv.GetDataByRowAndName (2, "name"));
	}

	[Fact]
	public void LevelVoRoundTripsItsSavedText () {
		LevelVO vo = LevelVO.CreatByString ("3_2");
		Assert.Equal (3, vo.level);
		Assert.Equal (2, vo.star);
		Assert.Equal ("3_2", vo.ToString ());
		// Text without the underscore separator fails with an index error instead of defaulting
		// the star count.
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
		// The boolean chooses between overwrite (false) and append (true). Reading a missing file
		// gives null rather than an empty list.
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
		// A second touch by the player must not add a duplicate entry.
		Engine.Hit ("Box", "Player");
		Assert.Single (CheckPointManager.getInstance.objectList);
		CheckPointManager.getInstance.Reset ();
		Assert.Equal (new Vector3 (1, 2, 0), box.transform.position);
		// Reset also empties the list, so the object has to be touched again before it is tracked.
		Assert.Empty (CheckPointManager.getInstance.objectList);

		Engine.Leave ("Box", "Player");
		Engine.Hit ("Box", "Player");
		box.transform.position = new Vector3 (7, 2, 0);
		// Saved commits the current state, so a following Reset leaves x at 7.
		CheckPointManager.getInstance.Saved ();
		CheckPointManager.getInstance.Reset ();
		Assert.Equal (7, box.transform.position.x);
	}

	[Fact]
	public void LocalizeFillsNumberedPlaceholders () {
		GameObject go = new GameObject ("Localization");
		// The object is inactive while languages is assigned, so the component only wakes once its
		// text is in place.
		go.SetActive (false);
		go.AddComponent<Localization> ().languages = new[]{ new TextAsset { name = "English", text = "win = [#1#] got [#2#] stars" } };
		go.SetActive (true);
		Assert.Equal ("Tom got 3 stars", Ego.Localize ("win", "Tom", 3));
		// An unknown key comes back unchanged, with its placeholder left unfilled.
		Assert.Equal ("missing [#1#]", Ego.Localize ("missing [#1#]"));
	}

	/// <summary>
	/// Builds an inactive object with a SpriteRenderer, so a test can set fields before the
	/// component wakes.
	/// </summary>
	static T Sleeping<T> (string name) where T : Component {
		GameObject go = new GameObject (name);
		go.SetActive (false);
		go.AddComponent<SpriteRenderer> ();
		return go.AddComponent<T> ();
	}

	[Fact]
	public void TriggerControllDelaysIgnoresRepeatsCancelsAndClosesItself () {
		Door door = Add<Door> ("Door");
		door.gameObject.AddComponent<Animator> ();
		TriggerControll control = new GameObject ("Control").AddComponent<TriggerControll> ();
		control.turnOns = control.turnOffs = new TriggerObject[]{ door };
		control.turnOnDelay = 0.5f;
		control.turnOffDelay = 0.3f;
		Engine.Frame ();
		control.TurnOn ();
		// At 0.3 s the second TurnOn is ignored. The door is open by 0.52 s, which would not hold
		// if the 0.5 s delay had restarted.
		Engine.Wait (0.3f);
		control.TurnOn ();
		Engine.Wait (0.22f);
		Assert.Equal (true, door.GetComponent<Animator> ().values ["isOpen"]);
		control.TurnOff ();
		// With the 0.3 s off delay, the door is still open at 0.2 s and closed at 0.32 s.
		Engine.Wait (0.2f);
		Assert.Equal (true, door.GetComponent<Animator> ().values ["isOpen"]);
		Engine.Wait (0.12f);
		Assert.Equal (false, door.GetComponent<Animator> ().values ["isOpen"]);
		control.TurnOn ();
		// A TurnOff straight after TurnOn cancels the pending opening.
		control.TurnOff ();
		Engine.Wait (1);
		Assert.Equal (false, door.GetComponent<Animator> ().values ["isOpen"]);
		// With closeTime set, the door opens after 0.5 s and closes on its own by 1.84 s, which is
		// later than 0.5 + 1 + 0.3 = 1.8 s.
		control.closeTime = 1;
		control.TurnOn ();
		Engine.Wait (0.52f);
		Assert.Equal (true, door.GetComponent<Animator> ().values ["isOpen"]);
		Engine.Wait (1.32f);
		Assert.Equal (false, door.GetComponent<Animator> ().values ["isOpen"]);
	}

	[Fact]
	public void SwitcherTicksFasterInTheSecondHalfAndOnlyPastOneSecond () {
		Switcher press = Sleeping<Switcher> ("Switch");
		press.gameObject.AddComponent<BoxCollider2D> ().isTrigger = true;
		press.resetTime = 4;
		press.triggers = press.delayTriggers = new TriggerObject[0];
		press.tickSlow = new AudioClip { name = "slow" };
		press.tickFast = new AudioClip { name = "fast" };
		press.tickTimeOut = new AudioClip { name = "out" };
		press.gameObject.SetActive (true);
		Add<Rigidbody2D> ("Player", "Player");
		Engine.Frame ();
		Engine.Hit ("Switch", "Player");
		Engine.Leave ("Switch", "Player");
		// With resetTime 4, the first 1.9 s play three slow ticks and no fast ones. By 4.1 s there
		// are five fast ticks and the timeout sound.
		Engine.Wait (1.9f);
		Assert.Equal (3, Engine.Lines.FindAll (l => l == "[audio] slow 1").Count);
		Assert.DoesNotContain ("[audio] fast 1", Engine.Lines);
		Engine.Wait (2.2f);
		Assert.Equal (3, Engine.Lines.FindAll (l => l == "[audio] slow 1").Count);
		Assert.Equal (5, Engine.Lines.FindAll (l => l == "[audio] fast 1").Count);
		Assert.Contains ("[audio] out 1", Engine.Lines);

		Engine.Lines.Clear ();
		// A reset time of 1 second plays no sounds at all.
		press.resetTime = 1;
		Engine.Hit ("Switch", "Player");
		Engine.Leave ("Switch", "Player");
		Engine.Wait (1.5f);
		Assert.Empty (Engine.Lines);

		press.resetTime = 4;
		// After a stone's press has had 4.1 s to run out, the next 2 s stay silent, so the
		// countdown does not repeat.
		Add<Rigidbody2D> ("Stone");
		Engine.Hit ("Switch", "Stone");
		Engine.Leave ("Switch", "Stone");
		Engine.Wait (4.1f);
		Engine.Lines.Clear ();
		Engine.Wait (2);
		Assert.Empty (Engine.Lines);
	}

	[Fact]
	public void MovieClipLoopsOrHoldsItsLastFrame () {
		MovieClip loop = Sleeping<MovieClip> ("Loop");
		MovieClip once = Sleeping<MovieClip> ("Once");
		MovieClip back = Sleeping<MovieClip> ("Back");
		MovieClip from = Sleeping<MovieClip> ("From");
		// Each clip steps every 0.1 s through the Enemy frames. Only From sets a start index. Only
		// Back plays in reverse.
		foreach (MovieClip clip in new[]{ loop, once, back, from }) {
			clip.folderName = "Enemy";
			clip.delay = 0.1f;
			clip.isLoop = clip == loop;
			clip.isReverse = clip == back;
			clip.startIndex = clip == from ? 2 : -1;
			clip.gameObject.SetActive (true);
		}
		// From shows walk2 right away, since its start index is 2.
		Engine.Wait (0.06f);
		Assert.Equal ("walk2", from.GetComponent<SpriteRenderer> ().sprite.name);
		// At 0.32 s, Loop has reached walk3 and Back has reached walk0.
		Engine.Wait (0.26f);
		Assert.Equal ("walk3", loop.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("walk0", back.GetComponent<SpriteRenderer> ().sprite.name);
		// At 0.42 s, Loop has wrapped to walk0. Once and Back hold their last frames and report
		// that they are no longer playing.
		Engine.Wait (0.1f);
		Assert.Equal ("walk0", back.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (back.IsPlaying);
		Assert.Equal ("walk0", loop.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("walk3", once.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.True (loop.IsPlaying);
		Assert.False (once.IsPlaying);
	}

	[Fact]
	public void EnableChildrenTurnsOnChildrenThatStartInactive () {
		GameObject gem = new GameObject ("Gem");
		gem.transform.parent = new GameObject ("Bonus").transform;
		gem.SetActive (false);
		// TurnOn activates a child that was set inactive.
		gem.transform.parent.gameObject.AddComponent<EnableChildren> ().TurnOn ();
		Assert.True (gem.activeSelf);
	}

	[Fact]
	public void CheckGoWithRidesTheBandUnderTheBottomOfItsBox () {
		GameObject band = new GameObject ("Band") { tag = "Band", layer = LayerMask.NameToLayer ("Band") };
		band.AddComponent<BoxCollider2D> ();
		CheckGoWith crate = Add<CheckGoWith> ("Crate");
		// The collider's centre is shifted up by 1, so with the crate at y -0.5 its box sits
		// around y 0.5.
		crate.GetComponent<BoxCollider2D> ().center = new Vector2 (0, 1);
		crate.transform.position = new Vector3 (0, -0.5f, 0);
		Engine.Frame ();
		// After one frame, the crate is parented to the band.
		Assert.Equal (band.transform, crate.transform.parent);
	}

	[Fact]
	public void EgoTweenPositionPingPongSwapsEndsEachLeg () {
		EgoTweenPosition tween = Sleeping<EgoTweenPosition> ("Slider");
		tween.targetPos = new Vector3 (4, 0, 0);
		tween.style = EgoTweenPosition.PlayStyle.PingPong;
		tween.gameObject.SetActive (true);
		// The sampled x values fit one-second legs between 0 and 4: about 2 at 0.5 s, about 2
		// again at 1.5 s on the way back, about 1 at 1.75 s, and about 2 at 2.5 s.
		Engine.Wait (0.5f);
		Assert.InRange (tween.transform.localPosition.x, 1.8f, 2.2f);
		Engine.Wait (1);
		Assert.InRange (tween.transform.localPosition.x, 1.8f, 2.2f);
		Engine.Wait (0.25f);
		Assert.InRange (tween.transform.localPosition.x, 0.8f, 1.2f);
		Engine.Wait (0.75f);
		Assert.InRange (tween.transform.localPosition.x, 1.8f, 2.2f);
	}
}
