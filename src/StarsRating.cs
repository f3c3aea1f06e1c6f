/*
 * Shows one level-map button's stars and checks for a perfect run. Stars switches on the child
 * images Star1 up to the current starsRating and sets the button's colour to opaque white. Rating,
 * called from Start, loads the saved star counts for levels 1–21 and sets perfectComplete when
 * every level has 3 stars.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

public class StarsRating : MonoBehaviour {

	/// <summary>
	/// Star count for the level drawn by levelMap; MenuCanvas.NewGame sets it to 0.
	/// </summary>
	public int starsRating;
	
	/// <summary>
	/// Copies of the saved StarsRating1–StarsRating21 keys, filled by Rating.
	/// </summary>
	public int starsRating1;
	public int starsRating2;
	public int starsRating3;
	public int starsRating4;
	public int starsRating5;
	public int starsRating6;
	public int starsRating7;
	public int starsRating8;
	public int starsRating9;
	public int starsRating10;
	public int starsRating11;
	public int starsRating12;
	public int starsRating13;
	public int starsRating14;
	public int starsRating15;
	public int starsRating16;
	public int starsRating17;
	public int starsRating18;
	public int starsRating19;
	public int starsRating20;
	public int starsRating21;
	
	public GameObject levelMap;
	
	public Levels levels;

	public bool perfectComplete;
	
	/// <summary>
	/// Each case lights Star1 through StarN. For example, 2 activates Star1 and Star2, while 0 or
	/// anything above 3 shows no stars. Every case sets the colour. Each named child must exist
	/// under levelMap, since a failed Find returns null.
	/// </summary>
	public void Stars () {
		
		switch (starsRating) {
		case 1:
			levelMap.transform.Find("Star1").gameObject.SetActive(true);
			levelMap.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
			break;
		case 2:
			levelMap.transform.Find("Star1").gameObject.SetActive(true);
			levelMap.transform.Find("Star2").gameObject.SetActive(true);
			levelMap.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
			break;
		case 3:
			levelMap.transform.Find("Star1").gameObject.SetActive(true);
			levelMap.transform.Find("Star2").gameObject.SetActive(true);
			levelMap.transform.Find("Star3").gameObject.SetActive(true);
			levelMap.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
			break;
		default:
			levelMap.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
			break;
		}

	}
	
	/// <summary>
	/// A missing key reads as 0, so any level never rated keeps perfectComplete false.
	/// </summary>
	public void Rating () {
		
		starsRating1 = PlayerPrefs.GetInt("StarsRating1");
		starsRating2 = PlayerPrefs.GetInt("StarsRating2");
		starsRating3 = PlayerPrefs.GetInt("StarsRating3");
		starsRating4 = PlayerPrefs.GetInt("StarsRating4");
		starsRating5 = PlayerPrefs.GetInt("StarsRating5");
		starsRating6 = PlayerPrefs.GetInt("StarsRating6");
		starsRating7 = PlayerPrefs.GetInt("StarsRating7");
		starsRating8 = PlayerPrefs.GetInt("StarsRating8");
		starsRating9 = PlayerPrefs.GetInt("StarsRating9");
		starsRating10 = PlayerPrefs.GetInt("StarsRating10");
		starsRating11 = PlayerPrefs.GetInt("StarsRating11");
		starsRating12 = PlayerPrefs.GetInt("StarsRating12");
		starsRating13 = PlayerPrefs.GetInt("StarsRating13");
		starsRating14 = PlayerPrefs.GetInt("StarsRating14");
		starsRating15 = PlayerPrefs.GetInt("StarsRating15");
		starsRating16 = PlayerPrefs.GetInt("StarsRating16");
		starsRating17 = PlayerPrefs.GetInt("StarsRating17");
		starsRating18 = PlayerPrefs.GetInt("StarsRating18");
		starsRating19 = PlayerPrefs.GetInt("StarsRating19");
		starsRating20 = PlayerPrefs.GetInt("StarsRating20");
		starsRating21 = PlayerPrefs.GetInt("StarsRating21");

		// The flag is only ever set to true here, never cleared, so once true it stays true for
		// this instance.
		if (starsRating1 == 3 && starsRating2 == 3 && starsRating3 == 3 && starsRating4 == 3 && starsRating5 == 3 && starsRating6 == 3 && starsRating7 == 3 && starsRating8 == 3 && starsRating9 == 3 && starsRating10 == 3 && starsRating11 == 3 && starsRating12 == 3 && starsRating13 == 3 && starsRating14 == 3 && starsRating15 == 3 && starsRating16 == 3 && starsRating17 == 3 && starsRating18 == 3 && starsRating19 == 3 && starsRating20 == 3 && starsRating21 == 3) {

			perfectComplete = true;

		}


	}
	
	public void Start () {

		Rating();
		
	}
	
}
