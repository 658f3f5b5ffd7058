using UnityEngine;

public class MySingleTouchPointButton : MonoBehaviour
{
	/// <summary>
	/// True while a dialog such as the buy coins tip is open.
	/// </summary>
	public static bool isDialogState = false;
}
