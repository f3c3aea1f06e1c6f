/*
 * Drives the title menu and its sub-panels over the gameplay view, polling TouchDetection button
 * flags and the Escape key every frame. The panel being shown is placed at local origin and the
 * others are pushed to z = -1000. Update runs SelectDifficulty first and then walks a single
 * else-if chain, so at most one branch of that chain acts per frame. Progress lives in
 * PlayerPrefs: MenuCanvas picks menu or gameplay at Start, NewGameStart tells a first game from a
 * restart, and NewGame clears star ratings, resets the level and reloads scene "1".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuCanvas : MonoBehaviour {

	/// <summary>
	/// Stored under MenuCanvas: at Start, 0 opens the menu and 1 the gameplay view; any other value
	/// runs neither.
	/// </summary>
	public int menuCanvas;
	/// <summary>
	/// Stays 0 until NewGame stores 1. At 0 the New Game button starts at once on difficulty 0; at
	/// 1 it opens difficulty selection, and most menu branches require it.
	/// </summary>
	public int newGameStart;

	/// <summary>
	/// Incremented once per star slot cleared in NewGame and never reset here, so it keeps
	/// accumulating across new games.
	/// </summary>
	public int a;
	public int b;

	/// <summary>
	/// Taken from the main camera in Start; its bannerView is destroyed before each reload of scene
	/// "1".
	/// </summary>
	GoogleMobileAdsDemoScript googleMobileAdsDemoScript;

	public GameObject gameplay;
	public GameObject menu;
	public GameObject newGameStartObject;
	public GameObject levelsMap;
	public GameObject indicators;
	public GameObject levelsGameObject;
	public GameObject miniGolf;
	public GameObject selectDifficulty;
	public GameObject difficultyComplete;
	public GameObject easyComplete;
	public GameObject mediumComplete;

	public GameObject canvasIndicators;

	public TouchDetection continueButton;
	public TouchDetection newGame;
	public TouchDetection levels;
	public TouchDetection quit;
	public TouchDetection yes;
	public TouchDetection no;
	public TouchDetection back;
	public TouchDetection easy;
	public TouchDetection medium;
	public TouchDetection hard;
	public TouchDetection OK;
	
	public Levels level;
	
	public bool levelsMapOpened;
	public bool newGameOpened;
	public bool difficultyOpened;
	public bool difficultyCompleteOpened;

	public StarsRating starsRating;

	public Camera camera1;
	public Camera camera2;

	public Canvas canvas;
	
	void MenuOpened() {

        menu.transform.localPosition = new Vector3(0, 0, 0);
		gameplay.transform.localPosition = new Vector3(0, 0, -1000);
		newGameStartObject.transform.localPosition = new Vector3(0, 0, -1000);
		levelsMap.transform.localPosition = new Vector3(0, 0, -1000);
		selectDifficulty.transform.localPosition = new Vector3(0, 0, -1000);
		// Setting alpha to 0 hides the indicators, and turning off blocksRaycasts also stops them
		// from taking touches while the menu is up.
		indicators.GetComponent<CanvasGroup>().alpha = 0;
		indicators.GetComponent<CanvasGroup>().blocksRaycasts = false;

		// Camera2 is moved to a fixed pose and made the canvas camera; MenuClosed hands the canvas
		// back to camera1.
		camera2.transform.position = new Vector3(-11.85f, 0f, -5.95f);
		camera2.transform.localRotation = Quaternion.Euler(-4.95f, 19.05f, -11.53f);
		camera2.enabled = true;

		canvas.worldCamera = camera2;

		miniGolf.SetActive (true);

		menuOpened = true;

		// At level 22 the indicator canvas is switched off in both MenuOpened and MenuClosed, and
		// nothing in this class turns it back on.
		if (level.level == 22) {
			canvasIndicators.SetActive (false);
		}
	}

    void MenuClosed() {
		menu.transform.localPosition = new Vector3(0, 0, -1000);
		gameplay.transform.localPosition = new Vector3(0, 0, 0);
		newGameStartObject.transform.localPosition = new Vector3(0, 0, -1000);
		levelsMap.transform.localPosition = new Vector3(0, 0, -1000);
		selectDifficulty.transform.localPosition = new Vector3(0, 0, -1000);
		indicators.GetComponent<CanvasGroup>().alpha = 1;
		indicators.GetComponent<CanvasGroup>().blocksRaycasts = true;

		canvas.worldCamera = camera1;
		camera2.enabled = false;
		miniGolf.SetActive(false);
		menuOpened = false;

		if (level.level == 22) {
			canvasIndicators.SetActive (false);
		}
	}

	/// <summary>
	/// Shows the levels map. Unlike the other panel switches, it leaves selectDifficulty where it
	/// is.
	/// </summary>
	public void LevelsMap() {


		menu.transform.localPosition = new Vector3(0, 0, -1000);
		gameplay.transform.localPosition = new Vector3(0, 0, -1000);
		newGameStartObject.transform.localPosition = new Vector3(0, 0, -1000);
		levelsMap.transform.localPosition = new Vector3(0, 0, 0);

		indicators.GetComponent<CanvasGroup>().alpha = 0;
		indicators.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		levelsMapOpened = true;

	}
	
	/// <summary>
	/// Shows the new-game confirmation panel without setting any flags; the caller in
	/// SelectDifficulty sets newGameOpened and the chosen difficulty flag.
	/// </summary>
	void NewGameConfirm() {
		menu.transform.localPosition = new Vector3(0, 0, -1000);
		gameplay.transform.localPosition = new Vector3(0, 0, -1000);
		newGameStartObject.transform.localPosition = new Vector3(0, 0, 0);
		levelsMap.transform.localPosition = new Vector3(0, 0, -1000);
		selectDifficulty.transform.localPosition = new Vector3(0, 0, -1000);

		indicators.GetComponent<CanvasGroup>().alpha = 0;
		indicators.GetComponent<CanvasGroup>().blocksRaycasts = false;
	}
	
	/// <summary>
	/// Clears saved stars for every opened level, then stores level 1, NewGameStart 1 and
	/// MenuCanvas 1 and reloads the scene. For example, with levelsOpened = 5, keys StarsRating1
	/// through StarsRating5 become 0 and any higher keys keep their values.
	/// </summary>
	void NewGame() {
		
		starsRating.starsRating = 0;

		for (int i = 1; i <= level.levelsOpened; i++) {

			PlayerPrefs.SetInt("StarsRating" + i, 0);
			a++;

		}
		
		level.levelsOpened = 1;
		menuCanvas = 1;
		newGameStart = 1;
		level.level = 1;
		
		PlayerPrefs.SetInt("Level", level.level);	
		PlayerPrefs.SetInt("NewGameStart", newGameStart);
		PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
		PlayerPrefs.SetInt("LevelsOpened", level.levelsOpened);
		
		PlayerPrefs.Save();

		// The banner is destroyed before the scene reload; the same step comes before the other
		// reload in Update.
		googleMobileAdsDemoScript.bannerView.Destroy();

		// LoadScene takes effect after the current frame, so code in Update that follows a NewGame
		// call, such as saving Difficulty, still runs.
		SceneManager.LoadScene("1");
		
	}

	void Difficulty() {

		menu.transform.localPosition = new Vector3(0, 0, -1000);
		gameplay.transform.localPosition = new Vector3(0, 0, -1000);
		newGameStartObject.transform.localPosition = new Vector3(0, 0, -1000);
		levelsMap.transform.localPosition = new Vector3(0, 0, -1000);
		selectDifficulty.transform.localPosition = new Vector3(0, 0, 0);

		difficultyOpened = true;
		newGameOpened = false;

	}

	/// <summary>
	/// Easy is always allowed; medium needs difficultyComplete &gt;= 1 and hard needs &gt;= 2.
	/// Otherwise a notice panel is shown with the matching child. For example, with
	/// difficultyComplete = 1, medium opens the confirmation, while hard shows the notice with
	/// mediumComplete.
	/// </summary>
	void SelectDifficulty() {

		if (easy.touchStart) {
			NewGameConfirm();
			newGameOpened = true;
			easyOpened = true;
		} else if (medium.touchStart) {
			if (level.difficultyComplete >= 1) {
				NewGameConfirm();
				newGameOpened = true;
				normalOpened = true;
			} else if (level.difficultyComplete < 1) {
				difficultyComplete.transform.localPosition = new Vector3(0, 0, 0);
				selectDifficulty.transform.localPosition = new Vector3(0, 0, -1000);
				easyComplete.SetActive(true);
				difficultyOpened = false;
				difficultyCompleteOpened = true;
			}
		} else if (hard.touchStart) {
			if (level.difficultyComplete >= 2) {
				NewGameConfirm();
				newGameOpened = true;
				hardOpened = true;
			} else if (level.difficultyComplete < 2) {
				difficultyComplete.transform.localPosition = new Vector3(0, 0, 0);
				selectDifficulty.transform.localPosition = new Vector3(0, 0, -1000);
				mediumComplete.SetActive(true);
				difficultyOpened = false;
				difficultyCompleteOpened = true;
			}
		}

	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on first launch the menu opens and
	/// newGameStart is 0.
	/// </summary>
	void Start () {

		googleMobileAdsDemoScript = Camera.main.GetComponent<GoogleMobileAdsDemoScript>();

		menuCanvas = PlayerPrefs.GetInt("MenuCanvas");
		
		newGameStart = PlayerPrefs.GetInt("NewGameStart");

		level.difficulty = PlayerPrefs.GetInt("Difficulty");

		switch (menuCanvas) {
		case 0:
			MenuOpened(); break;
		case 1:
			MenuClosed(); break;
		}
		
	}
	
	public bool menuOpened;

	public bool newGameStartBool;
	
	public bool easyOpened;
	public bool normalOpened;
	public bool hardOpened;

	void Update () {

		// This runs before the chain below, so in the frame a difficulty button is tapped its flag
		// is already set.
		SelectDifficulty();
		
		// On a first game there is no difficulty choice: difficulty 0 is saved and the game starts
		// at once.
		if (newGame.touchStart && newGameStart == 0) {
			
			level.difficulty = 0;

			PlayerPrefs.SetInt("Difficulty", level.difficulty);
			PlayerPrefs.Save();

			NewGame();
			
		} else if (newGame.touchStart && newGameStart == 1) {

			Difficulty();
			
		} else if (yes.touchStart && newGameStart == 1) {
			
			newGameStartBool = true;
			level.gameComplete = 0;

			PlayerPrefs.SetInt("GameComplete", level.gameComplete);
			PlayerPrefs.Save();
			
			NewGame();

			if (easyOpened) {
				level.difficulty = 0;
				PlayerPrefs.SetInt("Difficulty", level.difficulty);
			} else if (normalOpened) {
				level.difficulty = 1;
				PlayerPrefs.SetInt("Difficulty", level.difficulty);
			} else if (hardOpened) {
				level.difficulty = 2;
				PlayerPrefs.SetInt("Difficulty", level.difficulty);
			}
			
		} else if (no.touchStart && newGameStart == 1) {
			MenuOpened();
			easyOpened = false;
			normalOpened = false;
			hardOpened = false;
		} else if (levels.touchStart && !levelsMapOpened) {
			
			LevelsMap();
		
		} else if (continueButton.touchStart && newGameStart == 1 && !level.levelComplete) {
			MenuClosed();
			menuCanvas = 1;
			PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
			PlayerPrefs.Save();
			
		} else if (continueButton.touchStart && newGameStart == 1 && level.levelComplete) {
			
			LevelsMap();
			
		} else if ((Input.GetKeyDown(KeyCode.Escape) || back.touchStart) && level.level == 22 && menuCanvas == 1) {
			
			MenuOpened();
			menuCanvas = 0;
			
			PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
			PlayerPrefs.Save();

			googleMobileAdsDemoScript.bannerView.Destroy();

			SceneManager.LoadScene("1");
			
		} else if (Input.GetKeyDown(KeyCode.Escape) && levelsMapOpened && newGameStart == 1) {
			
			levelsMapOpened = false;
			MenuOpened();
			menuCanvas = 0;

			PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
			PlayerPrefs.Save();

		} else if (Input.GetKeyDown(KeyCode.Escape) && newGameOpened && newGameStart == 1) {
			newGameOpened = false;
			easyOpened = false;
			normalOpened = false;
			hardOpened = false;
			MenuOpened();
			menuCanvas = 0;
			PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
			PlayerPrefs.Save();

		} else if (Input.GetKeyDown(KeyCode.Escape) && difficultyOpened && !difficultyCompleteOpened && newGameStart == 1) {
			difficultyOpened = false;
			difficultyCompleteOpened = false;
			MenuOpened();
			menuCanvas = 0;
			PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
			PlayerPrefs.Save();

		} else if ((Input.GetKeyDown(KeyCode.Escape) || OK.touchStart) && difficultyCompleteOpened && !difficultyOpened && newGameStart == 1) {
			difficultyOpened = true;
			difficultyCompleteOpened = false;
			selectDifficulty.transform.localPosition = new Vector3(0, 0, 0);
			difficultyComplete.transform.localPosition = new Vector3(0, 0, -1000);
			easyComplete.SetActive(false);
			mediumComplete.SetActive(false);
		} else if (Input.GetKeyDown(KeyCode.Escape) && menuCanvas == 1) {
			
			MenuOpened();
			menuCanvas = 0;
			PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
			PlayerPrefs.Save();
			
		} else if (Input.GetKeyDown(KeyCode.Escape) || quit.touchStart) {
			
			if (menuCanvas == 0){ 
				menuCanvas = 0;
				PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
				PlayerPrefs.Save();
				Application.Quit();
			}
		}	
	}

	/// <summary>
	/// Saving MenuCanvas 0 on exit makes the next launch open on the menu.
	/// </summary>
	void OnApplicationQuit() {
		
		menuCanvas = 0;
		PlayerPrefs.SetInt("MenuCanvas", menuCanvas);
		PlayerPrefs.Save();

		Application.Quit();

	}
	
}
