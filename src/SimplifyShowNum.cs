using UnityEngine;

/// <summary>
/// Shows a number on this object's GUIText in a field of fixed width.
/// </summary>
public class SimplifyShowNum : MonoBehaviour
{
	public enum NumberAlignment
	{
		Left,
		Right,
	}

	public void show(string text, int length, NumberAlignment alignment)
	{
		if (alignment == NumberAlignment.Left)
		{
			guiText.text = text.PadRight(length);
		}
		else
		{
			guiText.text = text.PadLeft(length);
		}
	}
}
