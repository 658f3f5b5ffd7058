using UnityEngine;

public class UIPopUp : MonoBehaviour
{
	/// <summary>
	/// True while a popup is up; the menu's main buttons ignore presses then.
	/// </summary>
	public static bool isPop = false;
}
