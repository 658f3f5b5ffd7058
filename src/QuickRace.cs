/*
 * Keeps one static number shared by scripts, 0 at start.
 */
using UnityEngine;

public class QuickRace : MonoBehaviour
{
	public static int selectGameMode = 0;
}
