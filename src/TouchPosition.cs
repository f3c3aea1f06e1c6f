/*
 * Drags object a vertically to the pointer's y position while keeping its local y within 0 to 200.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchPosition : MonoBehaviour, IDragHandler {

	public float X;
	public float Y;

	public GameObject a;

	public void OnDrag (PointerEventData eventData) {
		X = eventData.position.x;
		Y = eventData.position.y;
	}

	void FixedUpdate () {
		// X and Y hold the last drag position and start at 0, so once a drag has happened this
		// move is applied again on every physics step.
		if (X != 0 || Y != 0) {
			if (a.transform.localPosition.y >= 0 ) {
				if (a.transform.localPosition.y <= 200) {
					a.transform.position = new Vector2(a.transform.position.x, Y);
				}  
			}
		}

		// Moves that overshoot are snapped back on the next step to local y 0 or 200, and local x
		// is also set to 0.
		if (a.transform.localPosition.y < 0) {
			a.transform.localPosition = new Vector2(0, 0);
		}

		if (a.transform.localPosition.y > 200) {
			a.transform.localPosition = new Vector2(0, 200);
		}
	}

}
