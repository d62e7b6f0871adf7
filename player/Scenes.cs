// The scenes of the game, built in code from the real scripts of src/ and wired as the scene files
// would wire them: every public member the scripts use is set here. Images are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each method below builds one scene. Engine.LoadScene runs a builder after destroying the old
/// objects and with Engine.building set, so nothing made here is woken as it is created. Every
/// public field can be wired first; Awake and OnEnable reach the active objects only after the
/// builder returns.
/// </summary>
public static class Scenes {

	/// <summary>The level layout, row by row; one layout serves every level.</summary>
	public static readonly string[,] layout = {
		{ "start",    "one",        "two",      "three",     "finish"  },
		{ "empty",    "glass",      "double",   "four",      "changer" },
		{ "halfLeft", "heart",      "halfRight", "light",    "lightA"  },
		{ "unlocker", "breakPoint", "twoThree", "semaphore", "lightB"  },
		{ "locked",   "teleport",   "slideA",   "slideB",    "slideC"  },
	};

	/// <summary>
	/// The target value of every level: it goes both into GameManager.requireValue and into the
	/// requireValue text.
	/// </summary>
	public const int requireValue = 6;

	public static void Register() {
		Engine.RegisterScene("SplashScreen", Splash);
		Engine.RegisterScene("MainMenu", Menu);
		Engine.RegisterScene("Examples", Examples);
		// Registers 63 scenes: the three fixed ones and World1Level1 to World3Level20. A name that
		// is not registered makes LoadScene log an error and keep the current scene.
		for (int w = 1; w <= 3; w++)
			for (int l = 1; l <= 20; l++) {
				string world = "World" + w;
				// The lambda would otherwise capture l itself, which all iterations share, and
				// every level scene would be built with l = 21.
				int level = l;
				Engine.RegisterScene(world + "Level" + level, () => Level(world, level));
			}
	}

	/// <summary>
	/// Parents the object before adding the sprite, so activeInHierarchy already reflects the
	/// parent, and deactivates it last. During a build AddComponent wakes nothing, so a sprite made
	/// with active false gets no Awake until it is activated later.
	/// </summary>
	static T Make<T>(string name, float x, float y, Component parent, bool active) where T : OTSprite, new() {
		var o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		var sprite = o.AddComponent<T>();
		sprite.position = new Vector2(x, y);
		o.SetActive(active);
		return sprite;
	}

	static OTSprite Sprite(string name, float x = 0, float y = 0, Component parent = null, bool active = true) => Make<OTSprite>(name, x, y, parent, active);

	static OTTextSprite Text(string name, string text, float x = 0, float y = 0, Component parent = null, bool active = true) {
		var sprite = Make<OTTextSprite>(name, x, y, parent, active);
		sprite.text = text;
		return sprite;
	}

	static Texture[] Images(params string[] names) => names.Select(n => new Texture(n)).ToArray();

	static void Splash() {
		new GameObject("SplashScreen").AddComponent<SplashScreen>().loadingsSprite = Sprite("loading");
	}

	static void Menu() {
		var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.logo = Sprite("logo", 0, 37.4f);
		menu.playButton = Sprite("play", -400, 60);
		menu.optionsButton = Sprite("options", -400, -20);
		menu.trophiButton = Sprite("trophiesButton", -400, -100);
		menu.backButton = Sprite("back", -200, -300, active: false);
		menu.debug = Text("debug", "", 0, -350);
		menu.world1 = Sprite("world1", 0, 100, active: false);
		menu.world2 = Sprite("world2", 0, 0, active: false);
		// The lock is a child of world2, so it shows and hides with it. Positions do not follow
		// parents here, so its coordinates repeat world2's.
		Sprite("lock", 0, 0, menu.world2);
		menu.world3 = Sprite("world3", 0, -100, active: false);
		Sprite("lock", 0, -100, menu.world3);

		menu.trophies = Sprite("trophies", active: false);
		var trophies = menu.trophiesManager = menu.trophies.gameObject.AddComponent<TrophiesManager>();
		trophies.leftArrow = Sprite("trophiesPrevious", -200, 0, menu.trophies);
		trophies.rightArrow = Sprite("trophiesNext", 200, 0, menu.trophies);
		var rows = new List<TrophyList>();
		int id = 1;
		// Three rows of 6, 6 and 5 trophies whose IDs count on across rows: 1 to 6, 7 to 12 and 13
		// to 17.
		foreach (int count in new[] { 6, 6, 5 }) {
			var row = new GameObject("trophyRow" + (rows.Count + 1)).AddComponent<TrophyList>();
			row.transform.parent = menu.trophies.transform;
			row.trophies = new Trophy[count];
			for (int i = 0; i < count; i++, id++) {
				var trophy = row.trophies[i] = new GameObject("trophy" + id).AddComponent<Trophy>();
				trophy.transform.parent = row.transform;
				trophy.trophyID = id;
				// Parts of a trophy sit 60 apart by index, so a row of six spans x = 0 to 300;
				// goodResult and badResult share one spot.
				trophy.image = Sprite("image", i * 60, 0, trophy);
				trophy.lockedImage = Sprite("lockedImage", i * 60, 0, trophy);
				trophy.title = Text("title", "Trophy " + id, i * 60, -40, trophy);
				trophy.goodResult = Text("goodResult", "", i * 60, -60, trophy);
				trophy.badResult = Text("badResult", "", i * 60, -60, trophy);
				// The trophies container starts inactive and so does each trophy object, so
				// activating the container alone shows none of them.
				trophy.gameObject.SetActive(false);
			}
			rows.Add(row);
		}
		trophies.trophies = rows.ToArray();

		menu.checkSoundButton = Sprite("sound", 0, 60, active: false);
		// CheckButton shares the sound sprite's object; its stateImage is a child and so hides
		// with the button.
		var check = menu.checkSoundButton.gameObject.AddComponent<CheckButton>();
		check.clickableButton = menu.checkSoundButton;
		check.stateImage = Sprite("soundOn", 0, 60, menu.checkSoundButton);
		menu.resetLevelsButton = Sprite("resetLevels", 0, -20, active: false);
		menu.resetAllLevelsContainer = Sprite("resetPopUp", active: false);
		var reset = menu.resetAllLevelsContainer.gameObject.AddComponent<ResetLevelsPopUp>();
		reset.yes = Sprite("yes", -50, 0, menu.resetAllLevelsContainer);
		reset.no = Sprite("no", 50, 0, menu.resetAllLevelsContainer);

		menu.easyLevelImages = Images("easy1", "easy2", "easy3", "easy4");
		menu.mediumLevelImages = Images("medium1", "medium2", "medium3", "medium4");
		menu.hardLevelImages = Images("hard1", "hard2", "hard3", "hard4");
		menu.levels = new OTSprite[20];
		// Twenty level buttons sit on a 5 by 4 grid, 80 apart: x = -160 + (i % 5) * 80 and y = 150
		// - (i / 5) * 80. Level 8 (i = 7) therefore sits at (0, 70), and each button has an image
		// child at the same spot.
		for (int i = 0; i < 20; i++) {
			var level = menu.levels[i] = Text("level" + (i + 1), "", -160 + i % 5 * 80, 150 - i / 5 * 80, active: false);
			Sprite("level" + (i + 1) + "Image", level.position.x, level.position.y, level);
		}
		menu.lockedWorldPopUp = Sprite("lockedWorldPopUp", active: false);
		menu.closeWorldPopUp = Sprite("closeLockedWorld", 0, -50, menu.lockedWorldPopUp);
		menu.followUsLabel = Sprite("followUs", 0, -200);
		menu.facebookButton = Sprite("facebook", -50, -250);
		menu.twitterButton = Sprite("twitter", 50, -250);
	}

	static void Level(string world, int level) {
		var gm = new GameObject("GameManager").AddComponent<GameManager>();
		gm.levelName = world;
		gm.currentLevel = level;
		gm.requireValue = requireValue;
		gm.levelIndicator = Sprite("levelIndicator");
		gm.topMask = Sprite("topMask");
		gm._currentValue = Text("currentValue", "0", -100, 300);
		gm._requireValue = Text("requireValue", requireValue.ToString(), 100, 300);
		gm.pauseButton = Sprite("pause", -200, 300);
		gm.hintButton = Sprite("hint", 200, 300);
		gm.resetButton2 = Sprite("restartButton", 150, 300);
		gm.pauseMenu = Sprite("pauseMenu", active: false);
		gm.continueButton = Sprite("continue", 0, 80, gm.pauseMenu);
		gm.resetButton = Sprite("restart", 0, 0, gm.pauseMenu);
		gm.mainMenuButton = Sprite("mainMenu", 0, -80, gm.pauseMenu);
		gm.hintPopUp = Sprite("hintPopUp", active: false);
		gm.hintPopUp.gameObject.AddComponent<Hint>().continueButton = Sprite("hintContinue", 0, -80, gm.hintPopUp);
		gm.resultPopUp = Sprite("resultPopUp", active: false);
		gm.resultLabel = Sprite("resultLabel", 0, 100, active: false);
		gm.resultMainMenu = Sprite("resultMainMenu", -80, -100, active: false);
		gm.resultNextLevel = Sprite("nextLevel", 80, -100, active: false);
		gm.resultFreeCoins = Sprite("freeCoins", 0, -180, active: false);
		gm.resultMessage1 = Sprite("resultMessage1", 0, 60, active: false);
		gm.resultMessage2 = Sprite("resultMessage2", 0, 0, active: false);
		gm.nextWorldButton = Sprite("nextWorld", 80, -100, gm.resultMessage2);

		var tiles = new Dictionary<string, Field>();
		// Layout names double as GameObject names, so click and show commands reach tiles by them.
		// The tiles dictionary is keyed the same way, so a repeated layout name would replace the
		// earlier tile. The position (column - 2) * 80, (2 - row) * 80 centres the board: row 0
		// column 0 lands at (-160, 160) and row 4 column 4 at (160, -160). Size 70 leaves a
		// 10-unit gap.
		T Tile<T>(int row, int column) where T : Field, new() {
			string name = layout[row, column];
			var sprite = Sprite(name, (column - 2) * 80, (2 - row) * 80);
			sprite.size = new Vector2(70, 70);
			sprite.image = new Texture(name);
			var tile = sprite.gameObject.AddComponent<T>();
			tile.field = sprite;
			tiles[name] = tile;
			return tile;
		}
		NumberField Number(int row, int column, int value) {
			var tile = Tile<NumberField>(row, column);
			tile.valueField = value;
			return tile;
		}

		gm.currentField = Tile<StartField>(0, 0);
		Number(0, 1, 1);
		Number(0, 2, 2);
		Number(0, 3, 3);
		Tile<FinishField>(0, 4);
		Tile<EmptyFields>(1, 0);
		Tile<GlassField>(1, 1);
		Tile<DoubleField>(1, 2);
		var four = Number(1, 3, 4);
		var changer = Tile<ChangerField>(1, 4);
		changer.fieldForChange.Add(four);
		changer.filedTwoImage = new Texture("two");

		var halfLeft = Tile<HeartHalfField>(2, 0);
		var heart = Tile<HeartField>(2, 1);
		heart.locked = true;
		heart.leftSideFull = new Texture("heartLeft");
		heart.rightSideFull = new Texture("heartRight");
		heart.allFull = new Texture("heartFull");
		var halfRight = Tile<HeartHalfField>(2, 2);
		halfRight.heartType = HeartField.HeartType.rightHeart;
		// Both halves point at the same heart. Only the right half's heartType is set; the left
		// one keeps HeartHalfField's default.
		halfLeft.heartField = halfRight.heartField = heart;
		var light = Tile<LightField>(2, 3);
		var lightA = Number(2, 4, 1);
		lightA.isOnLight = true;

		var teleport = Tile<TeleportField>(4, 1);
		teleport.fieldToGo = four;
		var breakPoint = Tile<BreakPointField>(3, 1);
		// tiles["two"] already exists because Number(0, 2, 2) ran above; moved before that call,
		// this lookup would throw KeyNotFoundException. The break-point mark is a separate object
		// at the tile's position, not its child.
		breakPoint.fieldToGo = tiles["two"];
		breakPoint.breakPoint = Sprite("breakPointMark", breakPoint.field.position.x, breakPoint.field.position.y).gameObject;
		var twoThree = Tile<TwoThreeField>(3, 2);
		twoThree.currentTextures = Images("two", "three");
		var semaphore = Tile<SemaphoreField>(3, 3);
		semaphore.locked = true;
		semaphore.semaphoreImages = Images("red", "yellow", "green");
		var lightB = Number(3, 4, 2);
		light.fieldsForActive = new[] { lightA.field };
		light.fieldsForActive2 = new[] { lightB.field };
		light.firstTextures = new Texture("lightFirst");
		light.secondTextures = new Texture("lightSecond");

		var unlocker = Tile<UnlockedField>(3, 0);
		// The unlocker's target is the 5 tile at row 4 column 0, which starts locked; the padlock
		// is a separate object placed over it.
		var locked = unlocker.fieldForUnlock = Number(4, 0, 5);
		locked.locked = true;
		unlocker.padlock = Sprite("padlock", locked.field.position.x, locked.field.position.y);
		var slider = gm.sliderFieldControl = new GameObject("slider").AddComponent<SliderFieldControl>();
		slider.sliderSide = SliderFieldControl.SliderSide.horizontal;
		// The slider holds slideA to slideC in left-to-right order, with values column - 1, that
		// is 1, 2 and 3.
		for (int column = 2; column <= 4; column++) slider.sliderField.Add(Number(4, column, column - 1).field);
		gm.isLevelHaveSlider = true;
		gm.flipFields.Add(twoThree);
		gm.semaphoreFields.Add(semaphore);

		// Neighbours are the adjacent tiles; the slider's own slots are not each other's neighbours.
		bool onSlider(int row, int column) => row == 4 && column >= 2;
		// Walks the board row by row, so gm.fields lists all 25 tiles from start to slideC, and
		// gives each tile its in-bounds up, down, left and right neighbours. For example, slideA
		// (row 4, column 2) gets twoThree and teleport but not slideB, and slideB gets only
		// semaphore.
		for (int row = 0; row < 5; row++)
			for (int column = 0; column < 5; column++) {
				Field tile = tiles[layout[row, column]];
				gm.fields.Add(tile.field);
				foreach (var (r, c) in new[] { (row - 1, column), (row + 1, column), (row, column - 1), (row, column + 1) })
					if (r >= 0 && r < 5 && c >= 0 && c < 5 && !(onSlider(row, column) && onSlider(r, c))) tile.neighbours.Add(tiles[layout[r, c]]);
			}
		gm.selectIndicator = Sprite("selectIndicator", gm.currentField.field.position.x, gm.currentField.field.position.y, active: false);

		if (world == "World1" && level == 1) {
			var tutorial = new GameObject("tutorial").AddComponent<TutorialManager>();
			// The first tutorial's values 1, 3 and 6 match the running totals of tiles one, two
			// and three, whose values are 1, 2 and 3, and they end at requireValue.
			tutorial.tutorials = new[] {
				Tutorial(tutorial, 1, new[] { "start", "one", "two", "three" }, new[] { 1, 3, 6 }, tiles),
				Tutorial(tutorial, 2, new[] { "start", "empty", "glass" }, new[] { 0, 1 }, tiles) };
			// The second tutorial starts inactive, so when the build finishes only the first is
			// woken.
			tutorial.tutorials[1].gameObject.SetActive(false);
		}
	}

	/// <summary>A tutorial that walks the pointer over the points; the second one also shows the wrong-move markers.</summary>
	static TutorialTemplate Tutorial(TutorialManager manager, int n, string[] points, int[] values, Dictionary<string, Field> tiles) {
		var sprite = Sprite("tutorial" + n);
		var tutorial = sprite.gameObject.AddComponent<TutorialTemplate>();
		tutorial.tutorialManager = manager;
		tutorial.pointToGo = points.Select(p => tiles[p].field).ToArray();
		tutorial.pointer = Sprite("pointer" + n, 0, -300, sprite);
		// The mask starts over the first point, which is the start tile in both tutorials built
		// here.
		tutorial.maskSelected = Sprite("mask" + n, tutorial.pointToGo[0].position.x, tutorial.pointToGo[0].position.y, sprite);
		tutorial.wrongMove = Sprite("wrongMove" + n, 0, 0, sprite, false);
		tutorial.wrongMove2 = Sprite("wrongMoveB" + n, 0, 0, sprite, false);
		tutorial.currentValue = Text("calculator" + n, "0", 0, -250, sprite);
		tutorial.increasesValue = Text("increase" + n, "", 0, 0, sprite, false);
		tutorial.nextButton = Sprite("next" + n, 150, -300, sprite);
		tutorial.isCalculatorEnabled = tutorial.valueIncreasesEnabled = true;
		tutorial.calculatorValues = values;
		// Only the second tutorial gets true for restarting after its animation and for both
		// wrong-move markers; the first gets false for all three.
		tutorial.restartAfterAnimationFinish = tutorial.wrongMoveEnabled = tutorial.wrongMoveEnabled2 = n == 2;
		return tutorial;
	}

	static void Examples() {
		new GameObject("App").AddComponent<App>();
		var arrow = Sprite("arrow", 0, 0, new GameObject("arrowParent").transform);
		arrow.gameObject.AddComponent<Arrow>().arrowColors = new[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1) };
		var agent = Sprite("agent", 0, -100);
		// NavMeshAgent is a plain Behaviour here, not a MonoBehaviour, so it receives no Awake or
		// Update and only holds its fields.
		agent.gameObject.AddComponent<NavMeshAgent>();
		agent.gameObject.AddComponent<Agent>().destination = Sprite("target", 100, 50);
		new GameObject("Cube");
		new GameObject("example").AddComponent<Example>();
	}
}
