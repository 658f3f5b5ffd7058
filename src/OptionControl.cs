/*
 * Shows and saves the options screen's control mode, with 0 showing gravityTexture and any other
 * value touchTexture. The left and right buttons do the same thing: each flips the mode between 0
 * and 1, saves it, and asks UIOptionsParAdjust to InitSlider for the new mode. The tutorials
 * button resets three tutorial flags and loads the Loading scene.
 */
using UnityEngine;

public class OptionControl : MonoBehaviour {

	public Texture2D touchTexture;
	public Texture2D gravityTexture;	
	
	int currentControlType;
	
	bool isClick;

	public GameObject UIOptionsControlMode;
	
	void Start () {
		currentControlType = GameData.ReadControlType();
		ChangeControlMode(currentControlType);
	}
	
	void ChangeControlMode(int mode) {
		if(mode == 0) {
			UIOptionsControlMode.guiTexture.texture = gravityTexture;
		} else {
			UIOptionsControlMode.guiTexture.texture = touchTexture;
		}
		GameData.SaveControlType(mode);
	}
	
	void UIOptionsControlLeftBtnOnClick() {
		currentControlType= 1 - currentControlType;
		ChangeControlMode(currentControlType);

		GameObject.Find("UIOptionsParAdjust").SendMessage("InitSlider",currentControlType,SendMessageOptions.DontRequireReceiver);
	}
	
	void UIOptionsControlRightBtnOnClick() {
		currentControlType= 1 - currentControlType;
		ChangeControlMode(currentControlType);

		GameObject.Find("UIOptionsParAdjust").SendMessage("InitSlider",currentControlType,SendMessageOptions.DontRequireReceiver);
	}
	
	void UIOptionsTutoriasBtnOnClick() {																	
		// Ignores repeat clicks while the Loading scene is being loaded.
		if(isClick) {
			return;
		}
		GameManager.HelpMode();
		GameData.SaveShowTutorials(0,0);
		GameData.SaveShowTutorials(1,0);
		GameData.SaveShowTutorials(2,0);
		isClick = true;
	
		Application.LoadLevel("Loading");
	}
}
