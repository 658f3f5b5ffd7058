/*
 * Sends SetTouchSide(true) to MotorBoatControlScripts on entering or staying in contact with layer
 * 18 objects; any collision ending sends false, whatever its layer.
 */
using UnityEngine;

public class MotorHead : MonoBehaviour {

	public MotorBoatControl MotorBoatControlScripts;

	void OnCollisionStay(Collision collisionInfo) {
		if(collisionInfo.gameObject.layer==18) {
			MotorBoatControlScripts.SetTouchSide(true);
		}
	}

	void OnCollisionExit(Collision collisionInfo) {
		MotorBoatControlScripts.SetTouchSide(false);
	}

	void OnCollisionEnter(Collision collisionInfo) {		
		if(collisionInfo.gameObject.layer==18) {
			MotorBoatControlScripts.SetTouchSide(true);
		}
	}
}
