/*
 * Positions the object at a fixed screen fraction, 2 units in front of UICamera.
 */
using UnityEngine;

public class ShowMap : MonoBehaviour {
	
	public Camera UICamera;
	
	// Use this for initialization
	void Start () {
		transform.position = UICamera.ScreenToWorldPoint(new Vector3(0.21925f*Screen.width,0.54312503f*Screen.height,2.0f));
	}
}
