/// <summary>
/// Holds the chosen game mode in static state; its number also picks the mode's tutorial flag.
/// </summary>
public class GameMode
{
	public enum GAMEMODE
	{
		CAREER = 0,
		QUICKRACE = 1,
		ONLINE = 2,
	}

	public static GAMEMODE currentGameMode = GAMEMODE.CAREER;

	public static void SetGameMode(GAMEMODE mode)
	{
		currentGameMode = mode;
	}
}
