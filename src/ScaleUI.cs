/*
 * Treats the position as an offset from the centre of an 800x480 layout and scales it to the real
 * screen. UICamera then places the object there.
 */
using UnityEngine;

public class ScaleUI : MonoBehaviour {
	
	private const float width = 800;
	private const float height = 480;
	
	public Camera UICamera;
	
	void Awake () {
		Vector3 tempScale = transform.position;
		tempScale.x += width/2;
		tempScale.y += height/2;
		
		tempScale.x = tempScale.x/width*Screen.width;
		tempScale.y = tempScale.y/height*Screen.height;
		
		transform.position = UICamera.ScreenToWorldPoint(tempScale);
	}
}
