using UnityEngine;

public class Sounds : MonoBehaviour {

	public GameObject[] sounds;
	
	GameObject mute;
	GameObject unmute;
	
	TouchDetection touchMute;
	TouchDetection touchUnmute;

	/// <summary>
	/// Keeps one Sounds object across scene loads. When a second tagged object is found, the newly
	/// loaded one destroys itself, so the kept one holds the mute state.
	/// </summary>
	void Awake () {

		sounds = GameObject.FindGameObjectsWithTag("Sounds");
		
		DontDestroyOnLoad(gameObject);
		
		if (sounds.Length >= 2 ) {
			
			Destroy (gameObject);
			
		}
		
	}
	
	void Start () {

		touchMute = GameObject. Find("Mute").GetComponent<TouchDetection>();
		touchUnmute = GameObject.Find("Unmute").GetComponent<TouchDetection>();
		
		mute = GameObject.Find("Mute");
		unmute = GameObject.Find("Unmute");
		
		// Shows the button images that match the current mute state, so a mute set before a scene
		// load still displays correctly.
		if (GetComponent<AudioSource>().mute == true) {
			mute.GetComponent<UnityEngine.UI.Image>().enabled = false;
			unmute.GetComponent<UnityEngine.UI.Image>().enabled = true;
		} else if (GetComponent<AudioSource>().mute == false) {
			mute.GetComponent<UnityEngine.UI.Image>().enabled = true;
			unmute.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
	}
	
	void Update () {
		
		if (touchMute.touchStart) {
			GetComponent<AudioSource>().mute = true;
			mute.GetComponent<UnityEngine.UI.Image>().enabled = false;
			unmute.GetComponent<UnityEngine.UI.Image>().enabled = true;
		} else if (touchUnmute.touchStart) {
			GetComponent<AudioSource>().mute = false;
			mute.GetComponent<UnityEngine.UI.Image>().enabled = true;
			unmute.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
	}
	
}
