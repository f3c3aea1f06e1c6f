using UnityEngine;

public class RateUs : MonoBehaviour {
	
	TouchDetection RateUsButton;
	
	// Use this for initialization
	void Start () {
		
		// The button is looked up by the name RateUs, so that object must exist when Start runs.
		RateUsButton = GameObject.Find("RateUs").GetComponent<TouchDetection>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (RateUsButton.touchStart) {
			Application.OpenURL ("market://details?id=com.DallaNix.GolfMonteCarloRoyal");
		}
		
	}
	
}
