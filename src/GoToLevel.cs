/*
 * Makes a level button, identified by its numeric tag, start that level. When the tag is within
 * levels.levelsOpened, a touch saves the level and menu state to PlayerPrefs, destroys the banner
 * ad and loads scene "1". The button tagged "1" also records the first new game start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToLevel : MonoBehaviour {
    private GoogleMobileAdsDemoScript googleMobileAdsDemoScript;
    private TouchDetection touchDetection;
    public Levels levels;
    public MenuCanvas menuCanvas;

    void Start () {
        googleMobileAdsDemoScript = Camera.main.GetComponent<GoogleMobileAdsDemoScript>();
        touchDetection = gameObject.GetComponent<TouchDetection>();
    }
    
    void Update () {
        // The tag must be an integer string, since Convert.ToInt32 throws on anything else.
        if (touchDetection.touchStart && System.Convert.ToInt32(gameObject.tag) <= levels.levelsOpened) {
            levels.level = System.Convert.ToInt32(gameObject.tag);
            menuCanvas.menuCanvas = 1;
            
            PlayerPrefs.SetInt("Level", levels.level);
            PlayerPrefs.SetInt("MenuCanvas", menuCanvas.menuCanvas);
            PlayerPrefs.Save();
            
            googleMobileAdsDemoScript.bannerView.Destroy();
            SceneManager.LoadScene("1");
        }

        // LoadScene only takes effect after the current frame ends, so this flag is still saved on
        // the same touch.
        if(touchDetection.touchStart && menuCanvas.newGameStart == 0 && gameObject.tag == "1"){
            menuCanvas.newGameStart = 1;
            PlayerPrefs.SetInt("NewGameStart", menuCanvas.newGameStart);
            PlayerPrefs.Save();
        }
    }
}
