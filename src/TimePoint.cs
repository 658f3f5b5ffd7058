using UnityEngine;

public class TimePoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// On mirrored tracks the checkpoint faces the other way.
		if((GameManager.currentScence&1)==1) {
			transform.Rotate(new Vector3(0,180f,0));
		}
	}
}
