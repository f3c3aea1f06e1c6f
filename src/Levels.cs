/*
 * Tracks level progress in PlayerPrefs and sets each hole up for play. Start reads the current
 * level, the number of opened levels, the saved best stars, difficulty progress and game
 * completion. It refreshes the star display for each opened level, activates the matching "Level"
 * child and calls LevelsGolfShot to give GolfShot its starting stroke value. Update hides the
 * levels and the ball while the menu is open and reloads scene "1" on restart. When GolfShot sets
 * nextLevel, Update saves better stars and moves to the next level, either by opening the levels
 * map or by reloading the scene. Level 22 is handled as the ending.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;			
using GooglePlayGames;

public class Levels : MonoBehaviour
{
	GoogleMobileAdsDemoScript googleMobileAdsDemoScript;
	GameObject levelsObject;
	public GameObject golfBall, levelPlatform, flower, cameraObject, gameplayObjects, congratulation, indicators, levels;
	/// <summary>
	/// The shown checks treat difficulty 0, 1 and 2 as easy, normal and hard. difficultyComplete
	/// counts the difficulty steps finished, and gameComplete becomes 1 once level 22 is reached.
	/// </summary>
	public int level, levelsOpened, record, difficulty, difficultyComplete, gameComplete;
	public bool nextLevel, levelComplete, easyComplete, normalComplete, hardComplete, difficultyNormalComplete;
	public StarsRating starsRating;
	public GolfShot golfShot;
	public TouchDetection restart;
	public MenuCanvas menuCanvas;
	public CameraPosition cameraPosition;
	public Achievements achievements;
	
	/// <summary>
	/// The achievement for the difficulty played is reported only on level 22, and only while
	/// gameComplete is still 0.
	/// </summary>
	void LevelsGolfShot ()
	{
		// Each report also sets its flag, so it fires at most once for the life of this object.
		if (level == 22 && difficulty == 0 && easyComplete == false && gameComplete == 0) 
		{
			Debug.Log ("Easy Complete");
			easyComplete = true;
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_EASY", 100.0d, (success) => {});
		}
			

		else if (level == 22 && difficulty == 1 && normalComplete == false && gameComplete == 0) 
		{
			Debug.Log ("Normal Complete");
			normalComplete = true;
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_NORMAL", 100.0d, (success) => {});
		}


		else if (level == 22 && difficulty == 2 && hardComplete == false && gameComplete == 0) 
		{
			Debug.Log ("Hard Complete");
			hardComplete = true;
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_HARD", 100.0d, (success) => {});
		}
		
		// Each level sets GolfShot's starting value to minus a per-level count plus difficulty, so
		// each step up in difficulty leaves one shot fewer to reach par. Level 9 starts at -15 on
		// easy and -13 on hard, so on hard the Par label appears after 13 shots.
		switch (level)
		{
			case 1:
				golfShot.numberOfShots = -9 + difficulty;
				break;
			case 2:
				golfShot.numberOfShots = -8 + difficulty;
				break;
			case 3:
				golfShot.numberOfShots = -8 + difficulty;
				break;
			case 4:
				// Levels 4, 10, 12 and 20 also move the ball to a fixed start point.
				golfShot.gameObject.transform.position = new Vector3(0f, 0f, 0f);
				golfShot.numberOfShots = -10 + difficulty;
				break;
			case 5:
				golfShot.numberOfShots = -9 + difficulty;
				break;
			case 6:
				golfShot.numberOfShots = -10 + difficulty;
				break;
			case 7:
				golfShot.numberOfShots = -5 + difficulty;
				break;
			case 8:
				golfShot.numberOfShots = -9 + difficulty;
				break;
			case 9:
				golfShot.numberOfShots = -15 + difficulty;
				break;
			case 10:
				golfShot.gameObject.transform.position = new Vector3(0f, 0f, 0f);
				golfShot.numberOfShots = -12 + difficulty;
				break;
			case 11:
				golfShot.numberOfShots = -12 + difficulty;
				break;
			case 12:
				golfShot.gameObject.transform.position = new Vector3(0f, 0f, 1f);
				golfShot.numberOfShots = -15 + difficulty;
				break;
			case 13:
				golfShot.numberOfShots = -11 + difficulty;
				break;
			case 14:
				golfShot.numberOfShots = -15 + difficulty;
				break;
			case 15:
				golfShot.numberOfShots = -15 + difficulty;
				break;
			case 16:
				golfShot.numberOfShots = -12 + difficulty;
				break;
			case 17:
				// Level 17 also rotates the camera by -7 degrees about x.
				cameraPosition.transform.rotation = Quaternion.Euler(-7f, 0f, 0f);
				golfShot.numberOfShots = -18 + difficulty;
				break;
			case 18:
				golfShot.numberOfShots = -12 + difficulty;
				break;
			case 19:
				golfShot.numberOfShots = -14 + difficulty;
				break;
			case 20:
				golfShot.gameObject.transform.position = new Vector3(0f, 1f, 1f);
				golfShot.numberOfShots = -21 + difficulty;
				break;
			case 21:
				golfShot.numberOfShots = -11 + difficulty;
				break;
			// Level 22 is the ending: it moves difficulty progress up one step when the difficulty
			// played is the newest one opened, marks the game complete, and sets up the
			// congratulation scene instead of a hole.
			case 22:
				// Finishing on any difficulty raises progress from 0 to 1. The next branch raises
				// it to 2 only for normal. Both branches need gameComplete still at 0, and it is
				// set to 1 just after.
				if (difficultyComplete == 0 && gameComplete == 0)
				{					
					difficultyComplete = 1;
					PlayerPrefs.SetInt("DifficultyComplete", difficultyComplete);
					PlayerPrefs.Save();
				}
				else if (difficultyComplete == 1 && difficulty == 1 && difficultyNormalComplete == false && gameComplete == 0)
				{
					difficultyNormalComplete = true;
					difficultyComplete = 2;
					PlayerPrefs.SetInt("DifficultyComplete", difficultyComplete);
					PlayerPrefs.Save();
				}
				
				// Saved at once, so later runs skip the achievement and progress steps above.
				gameComplete = 1;
				PlayerPrefs.SetInt("GameComplete", gameComplete);
				PlayerPrefs.Save();	
					
				golfBall.transform.position = new Vector3(-4.95f, -1f, 4.6f);
				levelPlatform.SetActive(true);
				levelPlatform.transform.position = new Vector3(-4.37f, 0f, 2.53f);
				levelPlatform.transform.rotation = Quaternion.Euler(0f,157f,0f);
				flower.transform.localPosition = new Vector3(0.05f, 0.5f, 0.045f);
				flower.transform.rotation = Quaternion.Euler(0f, -43f, 0f);
				cameraObject.transform.position = new Vector3(-6.35f, -0.85f, 4.77f);
				cameraObject.transform.rotation = Quaternion.Euler(-9.02f, -54.2f, -11.5f);
				Camera.main.fieldOfView = 49.5f;
				// Rather than being deactivated, the gameplay objects are moved 1000 units away
				// and the congratulation object is moved to the origin.
				gameplayObjects.transform.localPosition = new Vector3 (0f, 0f, -1000f);
				congratulation.transform.localPosition = new Vector3 (0f, 0f, 0f);
				// Alpha 0 hides the indicators, and blocksRaycasts false stops them from taking
				// touches.
				indicators.GetComponent<CanvasGroup>().alpha = 0f;
				indicators.GetComponent<CanvasGroup>().blocksRaycasts = false;
				break;
			default:
				// Any level outside 1 to 22 starts at -8 plus difficulty.
				golfShot.numberOfShots = -8 + difficulty;
				break;
		}
		
		// holeInOne keeps the starting value for GolfShot.
		golfShot.holeInOne = golfShot.numberOfShots;
	}
	
	void Start ()
	{
		googleMobileAdsDemoScript = Camera.main.GetComponent<GoogleMobileAdsDemoScript>();
		level = PlayerPrefs.GetInt("Level");
		levelsOpened = PlayerPrefs.GetInt("LevelsOpened");				
		// record is the best star count saved for the level loaded here, and Update compares new
		// ratings against it.
		record = PlayerPrefs.GetInt("StarsRating" + level);
		difficultyComplete = PlayerPrefs.GetInt("DifficultyComplete");
		gameComplete = PlayerPrefs.GetInt("GameComplete");
		achievements.gameComplete = gameComplete;
		
		// A fresh install returns 0 for these keys, so play starts on level 1 with one level
		// opened.
		if (level == 0)
		{
			level = 1;
			levelsOpened = 1;
		}
		
		if (level > levelsOpened)
		{			
			levelsOpened = level;
			PlayerPrefs.SetInt("LevelsOpened", levelsOpened);
			PlayerPrefs.Save();
		}
		
		// The single StarsRating component is reused for each opened level: its value and levelMap
		// are set, then Stars draws that map entry. Afterwards it holds the last level's value
		// until GolfShot changes it.
		for (int i = 1; i <= levelsOpened; i++)
		{
			starsRating.starsRating = PlayerPrefs.GetInt("StarsRating" + i);
			starsRating.levelMap = GameObject.Find("LevelMap" + i);
			starsRating.Stars();
		}
		
		levelsObject = GameObject.Find("Levels");
		// The active hole is the child named "Level" plus the number, so each level needs such a
		// child under Levels.
		levelsObject.transform.Find("Level" + level).gameObject.SetActive(true);
		
		if (menuCanvas.menuOpened == true)
		{
			levels.SetActive(false);
		}
		else
		{
		levels.SetActive(true);
		}
		
		// Called last, once level has its final value and the level object is active.
		LevelsGolfShot ();
	}
	
	void Update()
	{
		achievements.gameComplete = gameComplete;
		
		// This runs every frame, so the menu state set elsewhere decides visibility without any
		// other call.
		if (menuCanvas.menuOpened == true)
		{
			 levels.SetActive(false);
			 golfBall.SetActive(false);
		}
		else
		{
			 levels.SetActive(true);
			 golfBall.SetActive(true);
		}
		
		if (restart.touchStart)
		{
			// The banner is destroyed first because the ads script creates a new one on each scene
			// start.
			googleMobileAdsDemoScript.bannerView.Destroy();
			SceneManager.LoadScene("1");
		}
		
		// From level 21 on, finishing saves the stars if better, then reloads scene "1" at the next
		// level without showing the levels map; level 22 then runs the ending.
		if (nextLevel == true && level >= 21)
		{		
			nextLevel = false;
			if (starsRating.starsRating > record)
			{
				PlayerPrefs.SetInt("StarsRating" + level, starsRating.starsRating);
			}
			level ++;
			// This Save also writes the stars set above.
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.Save();				
			googleMobileAdsDemoScript.bannerView.Destroy();
			SceneManager.LoadScene("1");
		}
		
		else if (nextLevel == true && level < 21)
		{			
			nextLevel = false;
			// Nothing in this class resets levelComplete, and the ads script reads it to show the
			// banner on the map.
			levelComplete = true;
			
			if (starsRating.starsRating > record)
			{
				PlayerPrefs.SetInt("StarsRating" + level, starsRating.starsRating);
				PlayerPrefs.Save();
			}
			
			// Below 21 the next level is set up without a reload, and the map is refreshed so the
			// new level and its stars appear before LevelsMap is called.
			level ++;
			
			if (level > levelsOpened)
			{			
				levelsOpened = level;
				PlayerPrefs.SetInt("LevelsOpened", levelsOpened);
				PlayerPrefs.Save();
			}
			
			for (int i = 1; i <= levelsOpened; i++)
			{
				starsRating.starsRating = PlayerPrefs.GetInt("StarsRating" + i);
				starsRating.levelMap = GameObject.Find("LevelMap" + i);
				starsRating.Stars();
			}
			
			menuCanvas.LevelsMap();
		}
	}
}
