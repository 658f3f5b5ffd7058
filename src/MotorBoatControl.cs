using UnityEngine;

public class MotorBoatControl : MonoBehaviour {

	// True while the bow touches a side wall, as MotorHead reports it.
	public bool isTouchSide;

	public void SetTouchSide(bool isTouch) {
		isTouchSide = isTouch;
	}
}
