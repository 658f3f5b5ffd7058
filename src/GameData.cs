using UnityEngine;

/// <summary>
/// The player's saved data, over PlayerPrefs.
/// </summary>
public class GameData
{
	/// <summary>
	/// Grade of a career level, 3 at best; 0 when not yet raced.
	/// </summary>
	public static int ReadLevelGetGrade(int topic, int level)
	{
		return PlayerPrefs.GetInt("Grade_" + topic + "_" + level);
	}

	/// <summary>
	/// True while the mode's tutorial is still to be shown (its flag is 0, as when unset).
	/// </summary>
	public static bool ReadShowTutorials(int mode)
	{
		return PlayerPrefs.GetInt("ShowTutorials_" + mode) == 0;
	}

	public static void SaveShowTutorials(int mode, int value)
	{
		PlayerPrefs.SetInt("ShowTutorials_" + mode, value);
	}

	public static int ReadControlType()
	{
		return PlayerPrefs.GetInt("ControlType");
	}

	public static void SaveControlType(int type)
	{
		PlayerPrefs.SetInt("ControlType", type);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
