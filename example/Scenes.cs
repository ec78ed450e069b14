// Builds the game's scenes in code, as the editor would have laid them out: Splash (0), Main (1), level1..level6 (2..7).
using UnityEngine;

/// <summary>
/// Each builder creates its scene's objects from scratch and wires scripts together by assigning
/// their public fields; nothing is looked up by name except the prefab children found in Result and
/// the Hurt child in Enemies.
/// </summary>
public static class Scenes {
	public const string Version = "1.0";
	/// <summary>
	/// Layer 5: the UI camera's cullingMask becomes 1 &lt;&lt; 5 = 32, so it draws only this layer,
	/// and LevelSelect's root is placed on it.
	/// </summary>
	const int UILayer = 5;

	public static void Register () {
		Engine.AddScene ("Splash", BuildSplash);
		Engine.AddScene ("Main", BuildMain);
		// All six levels share BuildLevel, so they differ only in name, level1 through level6.
		for (int i = 1; i <= 6; i++) {
			Engine.AddScene ("level" + i, BuildLevel);
		}
	}

	/// <summary>
	/// Positions are local to the parent, or world positions when there is none, and z is always 0;
	/// the parent is attached before the position is set.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	/// <summary>
	/// Returns the new component rather than the object; callers reach the object through its
	/// gameObject.
	/// </summary>
	static T Make<T> (string name, GameObject parent = null, float x = 0, float y = 0) where T : Component {
		return Make (name, parent, x, y).AddComponent<T> ();
	}

	static UILabel Label (string name, GameObject parent, string text = "") {
		UILabel label = Make<UILabel> (name, parent);
		label.text = text;
		return label;
	}

	static UISprite Sprite (string name, GameObject parent, string spriteName) {
		UISprite sprite = Make<UISprite> (name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// Size is in local units before scale; trigger defaults to false, which gives a solid box.
	/// </summary>
	static BoxCollider2D Box (GameObject go, float width, float height, bool trigger = false) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return box;
	}

	static AudioClip Sound (string name) {
		return (AudioClip)Resources.Load ("Sounds/" + name, typeof(AudioClip));
	}

	static Sprite Art (string name) {
		return (Sprite)Resources.Load ("Sprites/" + name, typeof(Sprite));
	}

	/// <summary>
	/// A null clip leaves the source empty, as the level's music object does; otherwise the clip is
	/// loaded from Resources under Music/.
	/// </summary>
	static GameObject Music (string name, GameObject parent, string clip) {
		GameObject go = Make (name, parent);
		go.AddComponent<AudioSource> ().clip = clip == null ? null : (AudioClip)Resources.Load ("Music/" + clip, typeof(AudioClip));
		go.AddComponent<MusicVolFix> ();
		return go;
	}

	static void BuildSplash () {
		GameObject splash = Make ("Splash");
		splash.AddComponent<AudioSource> ();
		// The Splash script gets the splash sound, and the AudioSource sits on the same object.
		splash.AddComponent<Splash> ().pourwater = Sound ("splash");
	}

	static void BuildMain () {
		GameObject root = Make ("MainControl");
		MainControl main = root.AddComponent<MainControl> ();
		// English is listed first, so Localization falls back to it when no language has been
		// saved, because its Awake uses languages[0].name as the default.
		root.AddComponent<Localization> ().languages = new[]{ (TextAsset)Resources.Load ("English"), (TextAsset)Resources.Load ("Chinese") };
		LevelScore score = root.AddComponent<LevelScore> ();
		// The timer lives on the same root, and the score holds it through its time field.
		score.time = root.AddComponent<CountTime> ();
		Make<AdScript> ("AdScript", root);
		Make<ShareScript> ("ShareScript", root);
		Make<FavouriteAsk> ("FavouriteAsk", root);
		GameObject uiCamera = Make ("UICamera", root);
		uiCamera.AddComponent<Camera> ().cullingMask = 1 << UILayer;
		uiCamera.AddComponent<UICamera> ();
		UISprite fade = Sprite ("Fade", root, "black");
		// Added disabled so it does not play on start; a tweener runs only while enabled and turns
		// itself off when done.
		fade.gameObject.AddComponent<TweenAlpha> ().enabled = false;
		main.cameraFade = fade.gameObject.AddComponent<CameraFade> ();
		Music ("MenuMusic", root, "music1");

		// Holds templates: LevelItem and the lock here, plus the jewel, heart and star sprites
		// that Game and Result add later; the holder is deactivated once all of them exist.
		GameObject prefabs = Make ("Prefabs", root);
		GameObject item = Make ("LevelItem", prefabs);
		Box (item, 1, 1);
		LevelSelectItem selectItem = item.AddComponent<LevelSelectItem> ();
		selectItem.label = Label ("Label", item);
		selectItem.star = Make ("Stars", item).transform;
		// Three star sprites named 0-Star, 1-Star and 2-Star, all at the item's origin, each
		// starting as star_off.
		for (int i = 0; i < 3; i++) {
			Sprite (i + "-Star", selectItem.star.gameObject, "star_off");
		}
		GameObject locked = Sprite ("LockedItem", prefabs, "lock").gameObject;

		// Element order must match SceneState (Main 0 through Credit 4). C# evaluates the elements
		// left to right, and that matters too: Result finds JewelGet and JewelOff by name under
		// prefabs, and those exist only after Game has made them.
		main.totalScene = new[]{ MainMenu (root, main), Game (root, main, score, prefabs), Result (root, prefabs), LevelSelect (root, item, locked), Credit (root) };
		// The lines below index this array by WindowState, so the order here must agree with those
		// enum values.
		main.windowList = new[]{ Window<SimpleButton> ("QuitWindow", root).gameObject, Window<PausePanel> ("PauseWindow", root).gameObject,
			Window<WindowControll> ("CreditWindow", root).gameObject, LevelSelectWindow (root, item, locked), Window<RevivePanel> ("ReviveWindow", root).gameObject };
		// The pause window gets a SimpleButton beside its PausePanel, and it starts hidden.
		main.windowList [(int)WindowState.Pause].AddComponent<SimpleButton> ();
		main.windowList [(int)WindowState.Pause].SetActive (false);
		main.windowList [(int)WindowState.Credit].GetComponent<WindowControll> ().windowName = WindowState.Credit;
		Label ("Text", main.windowList [(int)WindowState.Credit], "Made with Unity and NGUI");
		main.windowList [(int)WindowState.Revive].GetComponent<RevivePanel> ().costDesc = Label ("Label", main.windowList [(int)WindowState.Revive]);
		// Deactivated only after every scene above has added its templates to it.
		prefabs.SetActive (false);
		// Matches the six level scenes registered in Register.
		main.totalLevel = 6;
		main.SetVersion (Version);
	}

	static T Window<T> (string name, GameObject root) where T : Component {
		return Make<T> (name, root);
	}

	/// <summary>
	/// Buttons are set up through fields only. Sound and Music differ by isAudio, which only Sound
	/// sets, and each keeps an Off sprite child in closeState.
	/// </summary>
	static GameObject MainMenu (GameObject root, MainControl main) {
		GameObject menu = Make ("Main", root);
		Make<ChangeScene> ("Start", menu).sceneName = SceneState.LevelSelect;
		Make<ChangeScene> ("Credits", menu).sceneName = SceneState.Credit;
		VolumeSwitch sound = Make<VolumeSwitch> ("Sound", menu);
		sound.isAudio = true;
		sound.closeState = Sprite ("Off", sound.gameObject, "sound_off").gameObject;
		VolumeSwitch music = Make<VolumeSwitch> ("Music", menu);
		music.closeState = Sprite ("Off", music.gameObject, "music_off").gameObject;
		Make<LanguageSwitch> ("Language", menu);
		Make<OpenURLHandle> ("Link", menu).url = APPInfo.ANDROID_URL;
		Make<WindowControll> ("Quit", menu).windowName = WindowState.Quit;
		Make<WindowControll> ("Levels", menu).windowName = WindowState.LevelSelect;
		Make<WindowControll> ("About", menu).windowName = WindowState.Credit;
		Make<SimpleButton> ("AllLevels", menu);
		AnimationUISprite title = Sprite ("Title", menu, "title0").gameObject.AddComponent<AnimationUISprite> ();
		title.baseName = "title";
		title.endIndex = 4;
		GameObject play = Make ("Play", menu);
		play.AddComponent<Animator> ();
		play.AddComponent<ButtonAniCtl> ();
		// Filled by main.SetVersion at the end of BuildMain, which runs after this label has been
		// made.
		main.versionLabel = Label ("Version", menu);
		return menu;
	}

	/// <summary>
	/// A 40-unit grid: when repositionNow is set, active children are sorted by name and placed at
	/// x = 0, 40, 80 and so on. Get and Disable are the on and off templates; Result's star list
	/// has no off template.
	/// </summary>
	static ItemList List (string name, GameObject parent, GameObject get, GameObject disable, string childName) {
		GameObject go = Make (name, parent);
		go.AddComponent<UIGrid> ().cellWidth = 40;
		ItemList list = go.AddComponent<ItemList> ();
		list.Get = get;
		list.Disable = disable;
		list.childName = childName;
		return list;
	}

	static GameObject Game (GameObject root, MainControl main, LevelScore score, GameObject prefabs) {
		GameObject game = Make ("Game", root);
		score.coinPercent = Label ("Coins", game);
		UISprite coin = Sprite ("CoinIcon", game, "coin");
		// Fades the coin icon from 0.3 to full alpha in 0.3 s, because to keeps its default of 1;
		// it stays disabled until played.
		TweenAlpha pop = coin.gameObject.AddComponent<TweenAlpha> ();
		pop.from = 0.3f;
		pop.duration = 0.3f;
		pop.enabled = false;
		score.coinEffect = coin.gameObject.AddComponent<PlayUITweens> ();
		// JewelGet and JewelOff are created under prefabs here, and Result later finds them by
		// these names.
		score.jewelList = List ("Jewels", game, Sprite ("JewelGet", prefabs, "jewel").gameObject, Sprite ("JewelOff", prefabs, "jewel_off").gameObject, "-Jewel");
		score.timeUI = Make ("Time", game);
		score.timeLabel = Label ("Label", score.timeUI);
		score.levelTitle = Label ("Title", game);
		score.healthList = List ("Health", game, Sprite ("HealthGet", prefabs, "heart").gameObject, Sprite ("HealthOff", prefabs, "heart_off").gameObject, "-Health");
		main.egoTouch = Make<EgoTouch> ("Touch", game);
		Make<WindowControll> ("Pause", game).windowName = WindowState.Pause;
		// No clip is set at build time; LevelMusicReload gets the same Music folder that Music()
		// loads from.
		Music ("Music", game, null).AddComponent<LevelMusicReload> ().folder = "Music";
		return game;
	}

	static GameObject Result (GameObject root, GameObject prefabs) {
		GameObject result = Make ("Result", root);
		ResultPanel panel = result.AddComponent<ResultPanel> ();
		panel.coinTitle = Label ("CoinTitle", result, "Coins");
		panel.coinText = Label ("Coins", result);
		panel.timeTitle = Label ("TimeTitle", result, "Time");
		panel.timeText = Label ("Time", result);
		panel.jewelTitle = Label ("JewelTitle", result, "Jewels");
		panel.jewelList = List ("Jewels", result, prefabs.transform.FindChild ("JewelGet").gameObject, prefabs.transform.FindChild ("JewelOff").gameObject, "-Jewel");
		// Stars have only a got template, so disable is null.
		panel.starList = List ("Stars", result, Sprite ("StarGet", prefabs, "star").gameObject, null, "-Star");
		panel.nextLevelBtn = Make<UIImageButton> ("Next", result);
		// UIImageButton switches the button through its collider, so this box is what isEnabled
		// turns on and off.
		Box (panel.nextLevelBtn.gameObject, 2, 1);
		panel.getTextColor = Color.yellow;
		panel.loseTextColor = new Color (0.5f, 0.5f, 0.5f);
		panel.goalAudio = Sound ("goal");
		panel.starAudio = Sound ("star");
		GameObject title = Sprite ("Title", result, "complete").gameObject;
		TweenPosition drop = title.AddComponent<TweenPosition> ();
		// The title drops from 200 units above to its origin in 0.5 s, because to stays at zero.
		drop.from = new Vector3 (0, 200, 0);
		drop.duration = 0.5f;
		drop.enabled = false;
		title.AddComponent<PlayTweenOnActive> ();
		result.SetActive (false);
		return result;
	}

	static LevelList Levels (GameObject parent, GameObject item, GameObject locked) {
		GameObject go = Make ("Levels", parent);
		// The grid keeps its default cell width of 200 here, unlike the 40 used by List.
		go.AddComponent<UIGrid> ();
		LevelList list = go.AddComponent<LevelList> ();
		// The same LevelItem and lock templates serve both level lists.
		list.levelSelectItem = item;
		list.levelSelectEnabled = locked;
		list.starGetName = "star";
		list.starDisabledName = "star_off";
		return list;
	}

	static GameObject LevelSelect (GameObject root, GameObject item, GameObject locked) {
		GameObject select = Make ("LevelSelect", root);
		// Only the root gets layer 5; Make sets no layer on its children.
		select.layer = UILayer;
		LevelSelectUI ui = select.AddComponent<LevelSelectUI> ();
		ui.curStarNum = Label ("Stars", select);
		ui.levelList = Levels (select, item, locked);
		ui.chapterList = Make ("Chapters", select);
		for (int i = 1; i <= 3; i++) {
			// Chapters sit at x 300, 600 and 900 along the chapter list.
			GameObject go = Make ("Chapter" + i, ui.chapterList, 300 * i);
			Box (go, 2, 2);
			ChapterItem chapter = go.AddComponent<ChapterItem> ();
			chapter.chapter = i;
			// The button is on the same object as the 2x2 box, so disabling it turns that box off.
			chapter.button = go.AddComponent<UIImageButton> ();
			chapter.comingsoon = Sprite ("ComingSoon", go, "comingsoon").gameObject;
			chapter.needStarObject = Sprite ("NeedStar", go, "star").gameObject;
			chapter.needStarLabel = Label ("Label", chapter.needStarObject);
		}
		return select;
	}

	static GameObject Credit (GameObject root) {
		GameObject credit = Make ("Credit", root);
		CreditUI ui = credit.AddComponent<CreditUI> ();
		// Five lines, so the label's height becomes 5 × 20 = 100.
		ui.creditDesc = Label ("Text", credit, "Design\nProgramming\nArt\nMusic\nThanks for playing");
		ui.descTween = ui.creditDesc.gameObject.AddComponent<TweenPosition> ();
		ui.descTween.enabled = false;
		return credit;
	}

	static GameObject LevelSelectWindow (GameObject root, GameObject item, GameObject locked) {
		LevelSelectUI2 ui = Make<LevelSelectUI2> ("LevelSelectWindow", root);
		ui.curStarNum = Label ("Stars", ui.gameObject);
		ui.chapterTitle = Label ("Title", ui.gameObject);
		ui.levelList = Levels (ui.gameObject, item, locked);
		ui.prePageBtn = Sprite ("Pre", ui.gameObject, "arrow_left").gameObject;
		ui.nextPageBtn = Sprite ("Next", ui.gameObject, "arrow_right").gameObject;
		return ui.gameObject;
	}

	/// <summary>
	/// Ground runs from x = -10 to 110 with its top at y = 0. The player's 1x1 box at y 0.5 rests
	/// on it, and GroundCheck at local -0.5 marks the player's bottom edge.
	/// </summary>
	static void BuildLevel () {
		GameObject level = Make ("Level");
		GameObject player = Make ("Player", level, 0, 0.5f);
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer ("Player");
		Box (player, 1, 1);
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<Animator> ();
		Player control = player.AddComponent<Player> ();
		control.jumpForce = 400;
		control.jumpAudio = Sound ("jump");
		control.deadAudio = Sound ("dead");
		control.fallAudio = Sound ("fall");
		Make ("GroundCheck", player, 0, -0.5f);
		GameObject ground = Make ("Ground", level, 50, -0.5f);
		ground.layer = LayerMask.NameToLayer ("Ground");
		Box (ground, 120, 1);
		GameObject food = Make ("Food", level);
		for (int i = 1; i <= 3; i++) {
			// Coins sit at x 2, 4 and 6 with y 1; jewels at x 10 and 20, checkpoints at 15 and 30,
			// and the goal at 40.
			Coin coin = Make<Coin> ("Coin" + i, food, 2 * i, 1);
			Box (coin.gameObject, 0.5f, 0.5f, true);
			coin.collectAudio = Sound ("coin");
		}
		for (int i = 1; i <= 2; i++) {
			Jewel jewel = Make<Jewel> ("Jewel" + i, food, 10 * i, 2);
			Box (jewel.gameObject, 0.5f, 0.5f, true);
			jewel.collectAudio = Sound ("jewel");
		}
		for (int i = 1; i <= 2; i++) {
			GameObject point = Make ("CheckPoint" + i, level, 15 * i, 0.5f);
			SpriteRenderer flag = point.AddComponent<SpriteRenderer> ();
			flag.sprite = Art ("checkpoint");
			flag.color = new Color (1, 1, 1, 0.5f);
			point.AddComponent<AudioSource> ().clip = Sound ("checkpoint");
			Box (point, 1, 2, true);
			point.AddComponent<CheckPoint> ();
		}
		GameObject goal = Make ("Goal", level, 40, 1);
		goal.AddComponent<Animator> ();
		Box (goal, 1, 2, true);
		goal.AddComponent<GoalTarget> ();
		Enemies (level);
		Switches (level);
		Platforms (level);
		// Made at the scene root and tagged MainCamera, which is the tag Camera.main searches for.
		GameObject camera = Make ("Main Camera", null, 0, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraFollow> ();
		ParallaxScroll parallax = Make<ParallaxScroll> ("Parallax", level);
		parallax.offset = 5;
		SpriteRenderer background = Make<SpriteRenderer> ("Background", parallax.gameObject);
		SpriteRenderer foreground = Make<SpriteRenderer> ("Foreground", parallax.gameObject);
		background.sprite = Art ("background");
		foreground.sprite = Art ("foreground");
		parallax.background = background;
		parallax.foreground = foreground;
		UIViewport viewport = Make<UIViewport> ("MapCamera", level);
		// The view corners at (-4, 2) and (4, -2) bound an 8 by 4 area around the level origin.
		viewport.topLeft = Make ("ViewTopLeft", level, -4, 2).transform;
		viewport.bottomRight = Make ("ViewBottomRight", level, 4, -2).transform;
	}

	/// <summary>
	/// Solid pieces get a non-trigger box and use the Ground layer unless another layer is given.
	/// </summary>
	static GameObject Solid (string name, GameObject parent, float x, float y, float width, float height, string layer = "Ground") {
		GameObject go = Make (name, parent, x, y);
		go.layer = LayerMask.NameToLayer (layer);
		Box (go, width, height);
		return go;
	}

	static Door Door (string name, GameObject level, float x) {
		// At y 1 and 2 units tall, the door spans y 0 to 2, standing on the ground's top.
		GameObject go = Solid (name, level, x, 1, 1, 2);
		go.AddComponent<Animator> ();
		Door door = go.AddComponent<Door> ();
		door.lockAudio = Sound ("door_lock");
		door.doorOpen = Sound ("door_open");
		door.doorClose = Sound ("door_close");
		return door;
	}

	static void Enemies (GameObject level) {
		// The enemy starts at x 25, and its EnemyEnd target is three units to the left at x 22.
		GameObject enemy = Make ("Enemy", level, 25, 0.5f);
		Box (enemy, 1, 1, true);
		enemy.AddComponent<SpriteRenderer> ();
		enemy.AddComponent<MovieClip> ().folderName = "Enemy";
		enemy.AddComponent<TweenDisAppear> ();
		enemy.AddComponent<EnableChildren> ();
		NormalEnemy normal = enemy.AddComponent<NormalEnemy> ();
		normal.treadTime = 2;
		normal.treadColor = new[]{ Color.white, new Color (1, 0.5f, 0), Color.red };
		normal.reverseTurn = true;
		// Door2 stands at x 28, three units past the enemy's start.
		normal.triggers = new TriggerObject[]{ Door ("Door2", level, 28) };
		normal.clip = Sound ("stomp");
		TransformByLoop patrol = enemy.AddComponent<TransformByLoop> ();
		patrol.targetTransform = Make ("EnemyEnd", level, 22, 0.5f).transform;
		patrol.originalPos = 0;
		patrol.delayWhenArriveMax = patrol.delayWhenArriveMin = 1;
		// A thin trigger on the enemy's top at local y 0.5, and a slightly smaller 0.8 hurt box at
		// its centre.
		Box (Make<EnemyArea> ("EnemyArea", enemy, 0, 0.5f).gameObject, 1, 0.2f, true);
		Box (Make<Enemy> ("Hurt", enemy).gameObject, 0.8f, 0.8f, true);
		// Finds the Hurt child made on the line above in order to set autoFlip.
		enemy.transform.FindChild ("Hurt").GetComponent<Enemy> ().autoFlip = true;

		GameObject caterpillar = Make ("Caterpillar", level, 35, 0.5f);
		caterpillar.AddComponent<Animator> ();
		Box (caterpillar, 1, 0.5f, true);
		caterpillar.AddComponent<Caterpillar> ().clip = Sound ("stomp");
		// A thin head trigger near the top of the caterpillar's 0.5-tall box.
		Box (Make<EnemyBeKilled> ("Head", caterpillar, 0, 0.4f).gameObject, 1, 0.2f, true);
	}

	static void Switches (GameObject level) {
		// The wall at x 55 spans y 0 to 2, and its DisableEffect holds the wall's own collider.
		GameObject wall = Solid ("Wall", level, 55, 1, 0.5f, 2);
		wall.AddComponent<SpriteRenderer> ();
		wall.AddComponent<DisableEffect> ().col = wall.GetComponent<Collider2D> ();
		GameObject switcher = Make ("Switch", level, 45, 0.1f);
		switcher.AddComponent<SpriteRenderer> ().sprite = Art ("switch_release");
		Box (switcher, 1, 0.2f, true);
		// The switch at x 45 opens Door at x 47 directly and passes the wall to delayTriggers with
		// a 0.5 delay.
		Switcher press = switcher.AddComponent<Switcher> ();
		press.release = Art ("switch_release");
		press.pressed = Art ("switch_pressed");
		press.resetTime = 2;
		press.triggers = new TriggerObject[]{ Door ("Door", level, 47) };
		press.delayTriggers = new TriggerObject[]{ wall.GetComponent<DisableEffect> () };
		press.triggerDelay = 0.5f;
		press.pressAudio = Sound ("press");
		press.tickSlow = Sound ("tick_slow");
		press.tickFast = Sound ("tick_fast");
		press.tickTimeOut = Sound ("tick_timeout");

		GameObject bonus = Make ("Bonus", level, 52, 3);
		// Both gems sit at the bonus object's origin, because Sprite places its children at (0,
		// 0).
		Sprite ("Gem1", bonus, "jewel");
		Sprite ("Gem2", bonus, "jewel");
		CameraFocusChange focus = Make<CameraFocusChange> ("Focus", level);
		focus.target = Make ("FocusPoint", level, 60, 3);
		focus.resetTime = 2;
		TriggerArea area = Make<TriggerArea> ("TriggerArea", level, 50, 1);
		Box (area.gameObject, 1, 2, true);
		// turnOns and turnOffs share one array instance, so a change made through either field
		// shows in both.
		area.turnOns = area.turnOffs = new TriggerObject[]{ bonus.AddComponent<EnableChildren> (), wall.GetComponent<DisableEffect> (), focus };
		area.closeTime = 3;

		GameObject fan = Make ("Fan", level, 57, 3);
		fan.AddComponent<Animator> ();
		AnimationLoop loop = fan.AddComponent<AnimationLoop> ();
		loop.delayWhenClose = 1;
		loop.openClip = Sound ("platform");
	}

	static void Platforms (GameObject level) {
		// The lift starts at (60, 2), with LiftEnd three units straight above; its min and max
		// move ratios are both 0.05.
		TransformByLoop lift = Solid ("Lift", level, 60, 2, 2, 0.5f).AddComponent<TransformByLoop> ();
		lift.targetTransform = Make ("LiftEnd", level, 60, 5).transform;
		lift.originalPos = 0;
		lift.moveRatioMax = lift.moveRatioMin = 0.05f;
		lift.delayWhenArriveMax = lift.delayWhenArriveMin = 1;
		EgoTweenPosition slider = Solid ("Slider", level, 70, 2, 2, 0.5f).AddComponent<EgoTweenPosition> ();
		// startPos repeats the position Solid gave the slider, and targetPos lies 4 units to the
		// right.
		slider.startPos = new Vector3 (70, 2, 0);
		slider.targetPos = new Vector3 (74, 2, 0);
		slider.duration = 2;
		slider.style = EgoTweenPosition.PlayStyle.PingPong;
		GameObject block = Solid ("FallingBlock", level, 80, 1, 2, 1);
		block.AddComponent<Rigidbody2D> ().isKinematic = true;
		block.AddComponent<FallObject> ().fallClip = Sound ("fall");
		Solid ("Elevator", level, 85, 1, 2, 0.5f).AddComponent<FallAndRaise> ();
		GameObject crack = Solid ("Crack", level, 90, 1, 2, 0.5f);
		Crack cracking = crack.AddComponent<Crack> ();
		cracking.crackTime = 1;
		cracking.fallSnd = Sound ("crack");
		Shake shake = Make<Shake> ("Shake", crack);
		shake.shakeSnd = Sound ("shake");
		shake.enabled = false;
		Make<SpriteRenderer> ("Pieces", crack).gameObject.AddComponent<TweenDisAppear> ();
		// At y 0.25 and 0.5 units tall, the spring's box spans y 0 to 0.5.
		GameObject spring = Make ("Spring", level, 95, 0.25f);
		spring.AddComponent<Animator> ();
		Box (spring, 1, 0.5f, true);
		spring.AddComponent<Spring> ().push = Sound ("spring");
		Solid ("OneWay", level, 100, 2, 3, 0.2f).AddComponent<BottomTrigger> ();
		// The band uses its own layer and tag rather than Ground.
		GameObject band = Solid ("Band", level, 110, 1, 4, 0.5f, "Band");
		band.tag = "Band";
		// The band spans y 0.75 to 1.25, and the crate's 1x1 box at y 1.75 has its bottom at 1.25,
		// resting on the band; its GroundCheck marks that bottom edge.
		GameObject crate = Make ("Crate", level, 110, 1.75f);
		Box (crate, 1, 1);
		crate.AddComponent<Rigidbody2D> ();
		crate.AddComponent<Box> ();
		crate.AddComponent<CheckGoWith> ();
		Make ("GroundCheck", crate, 0, -0.5f);
		GameObject barrel = Make ("Barrel", level, 115, 0.5f);
		Box (barrel, 1, 1);
		// The barrel has a Box but, unlike the crate, no Rigidbody2D.
		barrel.AddComponent<Box> ();
		barrel.AddComponent<CheckDestroy> ();
		GameObject saw = Make ("Saw", level, 120, 2);
		Box (saw, 1, 1, true);
		saw.AddComponent<RotateAround> ();
		saw.AddComponent<Enemy> ();
		Make<PlayAudioWhenVisible> ("Waterfall", level, 125, 2).clip = Sound ("platform");
	}
}
