/// <summary>
/// State shared between the menu and the race scenes.
/// </summary>
public class GameManager
{
	public const int CARRER_MAX_TOPIC = 3;
	// Levels in each career topic, 45 in all.
	public static int[] careerModeLevel = { 15, 15, 15 };

	public static bool isFirstEnterGame = true;
	// The menu screen to return to, 0 to 6.
	public static int mainState;
	public static int currentLevel;
	// Odd numbers are mirrored tracks.
	public static int currentScence;
	public static float currentSmoothValue;
	// Read by the Loading scene, which then starts the tutorial.
	public static bool isHelpMode;

	public static void HelpMode()
	{
		isHelpMode = true;
	}
}
