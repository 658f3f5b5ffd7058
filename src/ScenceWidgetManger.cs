/*
 * Applies Scale to the material's texture, mirrored horizontally on odd scenes, where it also
 * moves TempStartTrs onto StartTrs. Every 0.2 s it then toggles the texture's x offset.
 */
using UnityEngine;

public class ScenceWidgetManger : MonoBehaviour {

	public Vector2 Scale = new Vector2(1.0f,1.0f);
	
	public Material material;

	Vector2 tempVector2;
	
	public Transform StartTrs;
	
	public Transform TempStartTrs;
		
	void Start () {
		
		material.mainTextureScale=Scale;
		
		if((GameManager.currentScence&1)==1) {
			Scale.x = -Scale.x;
			material.mainTextureScale=Scale;
			
			if(StartTrs!=null && TempStartTrs!=null) {
				TempStartTrs.position=StartTrs.position;
			}
		}
		
		InvokeRepeating("RepeatAnimation",0.1f,0.2f);
	}
	
	void RepeatAnimation() {
		tempVector2 = material.mainTextureOffset;
		// Maps x to 0.5 minus x, so an offset of 0 alternates with 0.5 on each call.
		tempVector2.x = 0.5f-tempVector2.x;
		material.mainTextureOffset = tempVector2;
	}
}
