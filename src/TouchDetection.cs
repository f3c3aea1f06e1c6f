/*
 * Turns pointer events into per-frame flags that other scripts poll: touchStart is true for one
 * Update after a press and touchEnd for one Update after a release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchDetection : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public bool touchStart;
	public bool touchMoved;
	public bool touchEnd;

	int touchSteps;

	public void OnPointerDown (PointerEventData eventData) {
		touchMoved = true;
	}

	public void OnPointerUp (PointerEventData eventData) {
		touchMoved = false;
		touchSteps = 3;
	}

	void Update () {

		// A press gives touchSteps 0→1 (touchStart true), then 1→2, and it holds at 2. A release
		// sets 3, which raises touchEnd once and resets to 0. A press and release between two
		// Updates skips step 1, so touchStart never fires.
		if (touchMoved == true && touchSteps <= 1) {
			touchSteps = touchSteps + 1;
		}

		if (touchSteps == 1) {
			touchStart = true;	
		} else {
			touchStart = false;
		}

		if (touchSteps == 3) {
			touchEnd = true; 
			touchSteps = 0;
		} else {
			touchEnd = false;
		}
		
	}

}
