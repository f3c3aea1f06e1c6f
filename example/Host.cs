// The host's part that Unity plays on the phone: boots scene "1", runs the frames, hands in the
// player's touches and keys and the ball's contacts from typed commands, and prints what the player
// would see after each one.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host {
	const string Usage = "commands: tap NAME, hold NAME FRAMES, drag NAME Y, key Escape, hit TAG, wait FRAMES";

	/// <summary>Where progress is kept unless a file is named on the command line.</summary>
	public static readonly string PlayerPrefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MiniGolf", "PlayerPrefs.txt");

	public static void Main (string[] args) {
		Start(args.Length > 0 ? args[0] : PlayerPrefsFile);
		Run("wait 1");
		string line;
		while (Engine.running && (line = Console.ReadLine()) != null) Run(line);
		if (Engine.running) {
			// The end of the input: the player closes the game.
			Application.Quit();
			Engine.Frame();
		}
		Console.WriteLine("The game is closed.");
	}

	/// <summary>Boots scene "1" with the progress kept in the file; the first frame is not run yet.</summary>
	public static void Start (string playerPrefsFile) {
		Engine.scenes["1"] = Scene.Build;
		Engine.Boot(playerPrefsFile, "1");
	}

	public static void Run (string command) {
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		Console.WriteLine("> " + command);
		int number;
		bool named = word.Length > 1, numbered = int.TryParse(word.Last(), out number);
		if (word[0] == "tap" && named) {
			Touch(word[1], 1);
		} else if (word[0] == "hold" && named && numbered) {
			Touch(word[1], number);
		} else if (word[0] == "drag" && named && numbered) {
			GameObject g = Touchable(word[1]);
			if (g != null) g.GetComponent<IDragHandler>()?.OnDrag(new PointerEventData { position = new Vector2(g.transform.position.x, number) });
			Frames(1);
		} else if (word[0] == "key" && named && Enum.TryParse(word[1], out KeyCode key)) {
			Engine.PressKey(key);
			Frames(1);
		} else if (word[0] == "hit" && named) {
			GameObject ball = GameObject.Find("Ball"), other = GameObject.FindGameObjectsWithTag(word[1]).FirstOrDefault();
			if (ball == null || other == null) Console.WriteLine("The ball is not in play, or nothing is tagged " + word[1]);
			else Engine.Contact(ball, other);
			Frames(1);
		} else if (word[0] == "wait" && numbered) {
			Frames(number);
		} else {
			Console.WriteLine(Usage);
			return;
		}
		Show();
	}

	/// <summary>Runs the frames; a scene loaded in the last one is shown once its scripts have run.</summary>
	static void Frames (int count) {
		for (int i = 0; i < count && Engine.running; i++) Engine.Frame();
		if (Engine.running && Engine.loading) Engine.Frame();
	}

	/// <summary>Press, hold for some frames, release.</summary>
	static void Touch (string name, int frames) {
		GameObject g = Touchable(name);
		if (g == null) return;
		g.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
		Frames(frames);
		g.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
		Frames(1);
	}

	/// <summary>
	/// What a touch reaches, as the event system's raycast does: an active object on the screen in
	/// front (z 0, x within the screen), its image enabled, no CanvasGroup above it that blocks raycasts.
	/// </summary>
	static GameObject Touchable (string name) {
		GameObject g = GameObject.Find(name);
		Image image = g == null ? null : g.GetComponent<Image>();
		bool takes = g != null && g.transform.position.z == 0 && Math.Abs(g.transform.position.x) < 500 && (image == null || image.enabled);
		for (Transform t = takes ? g.transform : null; t != null; t = t.parent) {
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			if (group != null && !group.blocksRaycasts) takes = false;
		}
		if (!takes) Console.WriteLine(name + " is not on the screen");
		return takes ? g : null;
	}

	static void Show () {
		if (!Engine.running) return;
		string[] screens = { "Menu", "Gameplay", "Congratulation", "NewGameStart", "SelectDifficulty", "DifficultyComplete", "LevelsMap" };
		string front = string.Join(" + ", screens.Where(s => GameObject.Find(s).transform.position.z == 0));
		string locked = string.Join("", new[] { "EasyComplete", "MediumComplete" }.Where(m => GameObject.Find(m) != null).Select(m => " (" + m + ")"));
		GameObject levels = GameObject.Find("Levels");
		string course = levels == null ? "hidden" : Enumerable.Range(1, 22).Select(i => "Level" + i).FirstOrDefault(l => levels.transform.Find(l).gameObject.activeSelf);
		StarsRating rating = GameObject.Find("LevelsMap").GetComponent<StarsRating>();
		string strokes = GameObject.Find("TextShots").GetComponent<Text>().text.Replace("\n", " ");
		GameObject ball = GameObject.Find("Ball"), shot = GameObject.Find("Shot");
		CameraPosition view = GameObject.Find("CameraEmptyObject").GetComponent<CameraPosition>();
		Console.WriteLine("screen: " + front + locked + " | course: " + course + " | strokes: " + strokes + " (stars " + rating.starsRating + ")");
		Console.WriteLine("ball: " + (ball == null ? "not in play" : ball.transform.position + ", facing yaw " + Yaw(ball.transform.forward))
			+ " | shot button: " + (shot != null && shot.transform.localPosition.x == 350 ? "shown" : "hidden")
			+ " | camera: yaw " + view.rotationY.ToString("F1") + ", pitch " + view.rotationX + " at " + view.transform.position);
		string map = string.Join(" ", Enumerable.Range(1, 22).Select(i => GameObject.Find("LevelMap" + i))
			.Where(m => m.GetComponent<Image>().color.r == 255)
			.Select(m => m.tag + ":" + Enumerable.Range(1, 3).Count(s => m.transform.Find("Star" + s).gameObject.activeSelf)));
		Console.WriteLine("levels map: " + map + " | sound: " + (GameObject.FindGameObjectsWithTag("Sounds")[0].GetComponent<AudioSource>().mute ? "muted" : "on"));
	}

	static string Yaw (Vector3 forward) {
		return (Math.Atan2(forward.x, forward.z) * 180 / Math.PI).ToString("F1");
	}
}
