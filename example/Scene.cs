// Scene "1" as the host builds it: the objects that the scripts find or hold, with their components
// and the wiring that the scene's inspector would set; no art and no geometry.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene "1" from code whenever the engine loads it: Build makes each object the scripts
/// look up by name or tag, adds their components, and then sets the fields that link scripts to
/// objects and to each other. Hidden screens are told apart by depth, not activity: each sits at z
/// -1000, and since a world position is the parent's plus the local one, all below it is off the
/// screen too. A few objects, such as the levels, the stars and the platform, start inactive, so
/// GameObject.Find skips them.
/// </summary>
public static class Scene {

	/// <summary>
	/// The parent is set before the position, so z is relative to it: a button made under a screen
	/// at z -1000 is at world z -1000 as well, and x is always 0, inside the touch test's 500.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(0, 0, z);
		return g;
	}

	/// <summary>
	/// The Image matters to the host's touch test, which takes a button only while its Image is
	/// enabled, it sits at world z 0, and no CanvasGroup above it blocks raycasts.
	/// </summary>
	static TouchDetection Button (string name, GameObject parent) {
		GameObject g = Make(name, parent);
		g.AddComponent<Image>();
		return g.AddComponent<TouchDetection>();
	}

	public static void Build () {
		// Sounds, with its buttons below it so that they are kept with it across loads.
		GameObject sounds = Make("Sounds");
		sounds.tag = "Sounds";
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<Sounds>();
		Button("Mute", sounds);
		Button("Unmute", sounds);

		// The screens that MenuCanvas moves to z 0 to show and to z -1000 to hide.
		GameObject canvas = Make("Canvas");
		GameObject menu = Make("Menu", canvas);
		TouchDetection continueButton = Button("Continue", menu), newGame = Button("NewGame", menu), levelsButton = Button("LevelsButton", menu);
		TouchDetection quit = Button("Quit", menu), achievementButton = Button("Achievements", menu);
		Button("RateUs", menu).gameObject.AddComponent<RateUs>();
		GameObject gameplay = Make("Gameplay", canvas, -1000);
		GameObject controls = Make("Controls", gameplay);
		Make("TextShots", controls).AddComponent<Text>();
		TouchDetection restart = Button("Restart", controls);
		// Congratulation lies below Gameplay with its own -1000, so it is at z -2000 while
		// Gameplay is hidden and reaches z 0 only when both have local z 0.
		GameObject congratulation = Make("Congratulation", gameplay, -1000);
		TouchDetection back = Button("Back", congratulation);
		GameObject newGameStart = Make("NewGameStart", canvas, -1000);
		TouchDetection yes = Button("Yes", newGameStart), no = Button("No", newGameStart);
		GameObject selectDifficulty = Make("SelectDifficulty", canvas, -1000);
		TouchDetection easy = Button("Easy", selectDifficulty), medium = Button("Medium", selectDifficulty), hard = Button("Hard", selectDifficulty);
		GameObject difficultyComplete = Make("DifficultyComplete", canvas, -1000);
		GameObject easyComplete = Make("EasyComplete", difficultyComplete), mediumComplete = Make("MediumComplete", difficultyComplete);
		easyComplete.SetActive(false);
		mediumComplete.SetActive(false);
		TouchDetection ok = Button("OK", difficultyComplete);
		GameObject levelsMap = Make("LevelsMap", canvas, -1000);
		StarsRating starsRating = levelsMap.AddComponent<StarsRating>();
		for (int i = 1; i <= 22; i++) {
			TouchDetection levelMap = Button("LevelMap" + i, levelsMap);
			// The tag is the level's number as text, "1" to "22", which the host prints for each
			// map entry.
			levelMap.gameObject.tag = i.ToString();
			// Red 128: the host lists an entry only once its Image's red is 255, so none is listed
			// at the start.
			levelMap.GetComponent<Image>().color = new Color32(128, 128, 128, 255);
			// Stars start inactive; the host counts the active ones, giving 0 to 3 per level.
			for (int star = 1; star <= 3; star++) Make("Star" + star, levelMap.gameObject).SetActive(false);
			levelMap.gameObject.AddComponent<GoToLevel>();
		}

		// The touch controls: the indicator to aim, the shot button and the arrows that turn the view.
		GameObject indicators = Make("Indicators");
		// A CanvasGroup blocks raycasts by default, so the aim controls stay touchable until
		// blocksRaycasts is cleared on this group.
		indicators.AddComponent<CanvasGroup>();
		GameObject indicator = Make("Indicator", indicators);
		indicator.AddComponent<TouchPosition>().a = indicator;
		GameObject shot = Button("Shot", indicators).gameObject;
		// x 350 is what the host reports as the shot button shown; it is still inside the touch
		// test's limit of 500.
		shot.transform.localPosition = new Vector3(350, -170, 0);
		GameObject target = Make("Target", indicators);
		foreach (string arrow in new[] { "Right", "Left", "Down", "Up" }) Button(arrow, target);

		// The course: the 22 levels, the ending's platform, and what the ball can touch.
		GameObject levels = Make("Levels");
		// All levels start inactive, so the host's course is the first active one, or empty while
		// none is.
		for (int i = 1; i <= 22; i++) Make("Level" + i, levels).SetActive(false);
		GameObject green = Make("Green", levels);
		green.AddComponent<Renderer>();
		green.AddComponent<Colors>();
		GameObject levelPlatform = Make("LevelPlatform");
		// Inactive, so GameObject.Find cannot see Flower below it; Levels reaches it through its
		// field instead.
		levelPlatform.SetActive(false);
		GameObject flower = Make("Flower", levelPlatform);
		// Each is named and tagged alike, so the host's "hit TAG" finds it by tag and hands in a
		// contact with the ball.
		foreach (string tag in new[] { "GolfHole", "Hill", "Outside" }) Make(tag).tag = tag;
		GameObject miniGolf = Make("MiniGolf");

		GameObject ball = Make("Ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>();
		GolfShot golfShot = ball.AddComponent<GolfShot>();
		golfShot.indicator = indicator;
		golfShot.shotButton = shot;
		golfShot.targetGolf = target;

		GameObject cameraObject = Make("CameraEmptyObject");
		GameObject mainCamera = Make("Main Camera", cameraObject);
		// Camera.main looks up this tag, so it gives camera1, not the menu camera.
		mainCamera.tag = "MainCamera";
		Camera camera1 = mainCamera.AddComponent<Camera>();
		Camera camera2 = Make("MenuCamera").AddComponent<Camera>();
		CameraPosition cameraPosition = cameraObject.AddComponent<CameraPosition>();

		// Script order: MenuCanvas starts before Levels, which reads the difficulty MenuCanvas loads;
		// Achievements and the ads update before Levels, which clears nextLevel.
		MenuCanvas menuCanvas = canvas.AddComponent<MenuCanvas>();
		Achievements achievements = Make("AchievementsEmptyObject").AddComponent<Achievements>();
		GoogleMobileAdsDemoScript ads = mainCamera.AddComponent<GoogleMobileAdsDemoScript>();
		Levels level = Make("LevelsEmptyObject").AddComponent<Levels>();

		menuCanvas.gameplay = gameplay;
		menuCanvas.menu = menu;
		menuCanvas.newGameStartObject = newGameStart;
		menuCanvas.levelsMap = levelsMap;
		menuCanvas.indicators = indicators;
		menuCanvas.canvasIndicators = indicators;
		menuCanvas.miniGolf = miniGolf;
		menuCanvas.selectDifficulty = selectDifficulty;
		menuCanvas.difficultyComplete = difficultyComplete;
		menuCanvas.easyComplete = easyComplete;
		menuCanvas.mediumComplete = mediumComplete;
		menuCanvas.continueButton = continueButton;
		menuCanvas.newGame = newGame;
		menuCanvas.levels = levelsButton;
		menuCanvas.quit = quit;
		menuCanvas.yes = yes;
		menuCanvas.no = no;
		menuCanvas.back = back;
		menuCanvas.easy = easy;
		menuCanvas.medium = medium;
		menuCanvas.hard = hard;
		menuCanvas.OK = ok;
		menuCanvas.level = level;
		menuCanvas.starsRating = starsRating;
		menuCanvas.camera1 = camera1;
		menuCanvas.camera2 = camera2;
		menuCanvas.canvas = canvas.AddComponent<Canvas>();

		achievements.AchievementButton = achievementButton;
		achievements.level = level;
		achievements.golfShot = golfShot;
		achievements.menuCanvas = menuCanvas;
		achievements.starsRating = starsRating;

		ads.levels = level;
		ads.menuCanvas = menuCanvas;
		ads.continueButton = continueButton;
		ads.easyButton = easy;
		ads.mediumButton = medium;
		ads.hardButton = hard;

		level.golfBall = ball;
		level.levelPlatform = levelPlatform;
		level.flower = flower;
		level.cameraObject = cameraObject;
		level.gameplayObjects = controls;
		level.congratulation = congratulation;
		level.indicators = indicators;
		level.levels = levels;
		level.starsRating = starsRating;
		level.golfShot = golfShot;
		level.restart = restart;
		level.menuCanvas = menuCanvas;
		level.cameraPosition = cameraPosition;
		level.achievements = achievements;

		cameraPosition.golfBall = ball;
		cameraPosition.levels = level;
		cameraPosition.camera = camera1;
		for (int i = 1; i <= 22; i++) {
			// GameObject.Find returns active objects only, so this relies on LevelsMap being
			// hidden by depth, not by SetActive(false); else it gives null and the next line
			// throws.
			GoToLevel goToLevel = GameObject.Find("LevelMap" + i).GetComponent<GoToLevel>();
			goToLevel.levels = level;
			goToLevel.menuCanvas = menuCanvas;
		}
	}
}
