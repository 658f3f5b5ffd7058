using UnityEngine;

public class TestMotor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Each click gives a large upward impulse just ahead of the object to test pitch.
		if(Input.GetMouseButtonDown(0)) {
			
			rigidbody.AddForceAtPosition(Vector3.up*10000,transform.position+transform.forward+new Vector3(0,0,0.5f),ForceMode.Impulse);			
		}
	}
}
