/*
 * Drives the menu scene and checks the screen state Messenger reports after button messages,
 * touches, Escape presses and waited time. Each test starts from SceneTest's reset, where the
 * splash is skipped, the Android side answers 2 for WaitTime and true for Init, and then calls
 * Menu to build the scene. Tests act through Send, Touch and Key and assert on GameObject.Find
 * results, on what Host recorded (Android calls, sounds, the loaded level, the quit flag) and on
 * PlayerPrefs. Times are the seconds given to Scene.Wait, counted from the end of Menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Builds the scene and waits one Scene.FrameTime before fetching the manager on the object
	/// named Menu. A test that wants the splash must set isFirstEnterGame before calling it,
	/// because SceneTest clears that flag.
	/// </summary>
	MainScenceManger Menu()
	{
		Scene.Build();
		Scene.Wait(Scene.FrameTime);
		return Get<MainScenceManger>("Menu");
	}

	[Fact]
	public void LaunchWaitsTheSplashThenShowsTheTitle()
	{
		GameManager.isFirstEnterGame = true;
		Menu();
		// 1.9 seconds is just short of 2, the WaitTime answer SceneTest gives the Android side, so
		// no state has been entered yet and Loading still exists.
		Scene.Wait(1.9f);
		Assert.Equal(ScenceState.NULL_STATE, Messenger.GetCurrentState());
		Assert.NotNull(GameObject.Find("Loading"));

		// The extra 0.1 reaches 2 seconds. The title state is expected, along with a StopWaitView
		// call, Loading removed, the menu music as the only sound and the first-launch flag
		// cleared.
		Scene.Wait(0.1f);
		Assert.Equal(ScenceState.SHOW_BOAT_STATE, Messenger.GetCurrentState());
		Assert.Contains("StopWaitView()", Host.androidCalls);
		Assert.Null(GameObject.Find("Loading"));
		Assert.Equal(new[] { "Music_Menu" }, Host.sounds);
		Assert.False(GameManager.isFirstEnterGame);
	}

	/// <summary>
	/// Each mainState index maps to the screen the menu opens on without the splash. 7 lies past
	/// the listed indices and expects NULL_STATE.
	/// </summary>
	[Theory]
	[InlineData(0, ScenceState.MAIN_STATE)]
	[InlineData(1, ScenceState.LAST_SHOW_STATE)]
	[InlineData(2, ScenceState.QUICK_RACE_STATE)]
	[InlineData(3, ScenceState.ONLINE_STATE)]
	[InlineData(4, ScenceState.SELECT_MOTOR_BOATSTATE)]
	[InlineData(5, ScenceState.SELECT_EVENT_STATE)]
	[InlineData(6, ScenceState.SELECT_SERIES_STATE)]
	[InlineData(7, ScenceState.NULL_STATE)]
	public void ReturningEntersTheScreenOfMainState(int mainState, ScenceState state)
	{
		GameManager.mainState = mainState;
		Menu();
		Assert.Equal(state, Messenger.GetCurrentState());
		Assert.Null(GameObject.Find("Loading"));
		Assert.Equal(new[] { "Music_Menu" }, Host.sounds);
	}

	/// <summary>
	/// Plays the launch through: Menu's frame plus 2 seconds, which covers the 1.9 + 0.1 that the
	/// launch test shows is needed.
	/// </summary>
	void Title()
	{
		GameManager.isFirstEnterGame = true;
		Menu();
		Scene.Wait(2f);
	}

	[Fact]
	public void TitleSendsANewPlayerToTheTutorialAndQuitsOnEscape()
	{
		// The delete makes the later File.Exists assert prove a new save. It does not change what
		// PlayerPrefs reads, because Host.Reset already replaced its values with an empty
		// dictionary, which Values() never reloads from the file.
		File.Delete("PlayerPrefs.txt");
		Title();
		// A touch at (100, 100) right away and one at (300, 200) after 1.8 seconds load no level.
		// Each Touch adds one touch and plays one frame.
		Touch(100, 100);
		Scene.Wait(1.8f);
		Touch(300, 200);
		Assert.Null(Host.loadedLevel);

		// With no ShowTutorials flag saved, the next touch at (100, 100) is expected to load
		// Loading in help mode.
		Touch(100, 100);
		Assert.True(GameManager.isHelpMode);
		Assert.Equal("Loading", Host.loadedLevel);

		// Escape on the title quits and writes the prefs file. Unlike Escape on the main menu, it
		// records no DestoryBilling call.
		Key(KeyCode.Escape);
		Assert.True(Host.quit);
		Assert.True(File.Exists("PlayerPrefs.txt"));
		Assert.DoesNotContain("DestoryBilling()", Host.androidCalls);
	}

	[Fact]
	public void TitleTakesAReturningPlayerToTheMainMenu()
	{
		// SetInt only changes the values in memory, which Host.Reset left empty. The mode-0 flag
		// at 1 is what separates this player from the new one above.
		PlayerPrefs.SetInt("ShowTutorials_0", 1);
		Title();
		// After the same 1.8 seconds, a single touch plays cameraAnim2 on the camera and keeps the
		// title state. The main menu follows one second later, with no level loaded.
		Scene.Wait(1.8f);
		Touch(100, 100);
		Assert.Equal(new[] { "Play(cameraAnim2)" }, Get<Animation>("MainCamera").played);
		Assert.Equal(ScenceState.SHOW_BOAT_STATE, Messenger.GetCurrentState());

		Scene.Wait(1f);
		Assert.Equal(ScenceState.MAIN_STATE, Messenger.GetCurrentState());
		Assert.Null(Host.loadedLevel);
	}

	[Fact]
	public void CareerButtonPlaysTheExitAndIgnoresASecondPress()
	{
		Menu();
		// The second press, 0.5 seconds in, leaves each exit animation played once and the state
		// on MAIN. At 0.7 seconds (0.5 + 0.2) the event list opens in career mode with inType 0.
		Send("Menu", "UICareerBtnOnClick");
		Scene.Wait(0.5f);
		Send("Menu", "UICareerBtnOnClick");
		Assert.Equal(new[] { "Play(CareerOut)" }, Get<Animation>("UICarrerButton").played);
		Assert.Equal(new[] { "Play(QuickOut)" }, Get<Animation>("UIQuickRaceButton").played);
		Assert.Equal(new[] { "Play(MoreGameOut)" }, Get<Animation>("UIMoreGameButton").played);
		Assert.Equal(ScenceState.MAIN_STATE, Messenger.GetCurrentState());

		Scene.Wait(0.2f);
		Assert.Equal(ScenceState.SELECT_EVENT_STATE, Messenger.GetCurrentState());
		Assert.Equal(GameMode.GAMEMODE.CAREER, GameMode.currentGameMode);
		Assert.Equal(0, MainScenceManger.inType);
	}

	/// <summary>
	/// inType starts at 5, so the quick race and online rows show the button setting it, and
	/// settings and help leave it at 5. Each screen opens between 0.65 and 0.7 seconds after the
	/// press.
	/// </summary>
	[Theory]
	[InlineData("UIQuickRaceBtnOnClick", ScenceState.QUICK_RACE_STATE, 1)]
	[InlineData("UIOnlineModeBtnOnClick", ScenceState.ONLINE_STATE, 2)]
	[InlineData("UISettingBtnOnClick", ScenceState.OPTIONS_STATE, 5)]
	[InlineData("UIHelpBtnOnClick", ScenceState.PICHELP_STATE, 5)]
	public void MainButtonsEnterTheirScreenAfterTheExit(string button, ScenceState state, int inType)
	{
		MainScenceManger.inType = 5;
		Menu();
		Send("Menu", button);
		Scene.Wait(0.65f);
		Assert.Equal(ScenceState.MAIN_STATE, Messenger.GetCurrentState());
		Scene.Wait(0.05f);
		Assert.Equal(state, Messenger.GetCurrentState());
		Assert.Equal(inType, MainScenceManger.inType);
	}

	[Fact]
	public void PopupAndRefusedOnlineKeepTheMainMenu()
	{
		// Init answers false here, overriding SceneTest's true, so the online press is expected to
		// keep the main menu. With isPop set, career and quick race presses are ignored as well,
		// even a second later.
		Host.androidAnswers["Init"] = false;
		Menu();
		Send("Menu", "UIOnlineModeBtnOnClick");
		UIPopUp.isPop = true;
		Send("Menu", "UICareerBtnOnClick");
		Send("Menu", "UIQuickRaceBtnOnClick");
		Scene.Wait(1f);
		Assert.Equal(ScenceState.MAIN_STATE, Messenger.GetCurrentState());
		Assert.Empty(Get<Animation>("UICarrerButton").played);
	}

	[Fact]
	public void RateAndMoreGamesGoToTheMarket()
	{
		Menu();
		Send("Menu", "UIRateBtnOnClick");
		Send("Menu", "UIMoreGameBtnOnClick");
		// Only the last two recorded calls are compared, since Host.androidCalls may already hold
		// calls from earlier in the test.
		Assert.Equal(new[] { "DirectToMarket()", "DirectToMoreGame()" }, Host.androidCalls.GetRange(Host.androidCalls.Count - 2, 2));
	}

	[Fact]
	public void ListsLeadToBoatSelectionAndBackTheWayTheyCame()
	{
		MainScenceManger menu = Menu();
		// Entering the state directly skips the main menu's exit animations.
		Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
		GameObject eventList = menu.UISelectEventLevelRoot;
		Assert.Equal("EventFlag", menu.UISelectEventFlag.guiTexture.texture.name);
		// An event click is expected to destroy the event list and switch the flag texture from
		// EventFlag to SeriesFlag.
		Send("Menu", "EventItemSrollViewOnClick");
		Assert.True(eventList == null);
		Assert.Equal("SeriesFlag", menu.UISelectEventFlag.guiTexture.texture.name);

		// Series item 7 sets the level to 7 and opens boat selection with the series list gone.
		// The UISelectBoat clone exists only after one more frame.
		Send("Menu", "SeriesItemSrollViewOnClick", 7);
		Assert.Equal(7, GameManager.currentLevel);
		Assert.Equal(ScenceState.SELECT_MOTOR_BOATSTATE, Messenger.GetCurrentState());
		Assert.True(menu.UISelectSeriesLevelRoot == null);
		Assert.True(menu.UISelectBoat == null);
		Scene.Wait(Scene.FrameTime);
		Assert.NotNull(GameObject.Find("UISelectBoat(Clone)"));

		// Back and Escape retrace the path: boats to series, series to events with a newly made
		// list, and events to the main menu.
		Send("Menu", "UIBackButtonOnClick");
		Assert.Equal(ScenceState.SELECT_SERIES_STATE, Messenger.GetCurrentState());
		Key(KeyCode.Escape);
		Assert.Equal(ScenceState.SELECT_EVENT_STATE, Messenger.GetCurrentState());
		Assert.NotSame(eventList, menu.UISelectEventLevelRoot);
		Key(KeyCode.Escape);
		Assert.Equal(ScenceState.MAIN_STATE, Messenger.GetCurrentState());
	}

	/// <summary>
	/// Each row gives a starting screen, the inType it was entered with, and the screen that both
	/// Back and Escape should reach. From boat selection, inType picks quick race, online or the
	/// series list.
	/// </summary>
	[Theory]
	[InlineData(ScenceState.LAST_SHOW_STATE, 0, ScenceState.SELECT_MOTOR_BOATSTATE)]
	[InlineData(ScenceState.SELECT_MOTOR_BOATSTATE, 1, ScenceState.QUICK_RACE_STATE)]
	[InlineData(ScenceState.SELECT_MOTOR_BOATSTATE, 2, ScenceState.ONLINE_STATE)]
	[InlineData(ScenceState.ONLINE_STATE, 0, ScenceState.MAIN_STATE)]
	[InlineData(ScenceState.UPDATE_MOTOR_BOATSTATE, 0, ScenceState.SELECT_MOTOR_BOATSTATE)]
	public void BackButtonAndEscapeLeadToTheSameScreen(ScenceState from, int inType, ScenceState to)
	{
		Menu();
		MainScenceManger.inType = inType;
		Messenger.EnterState(from);
		Send("Menu", "UIBackButtonOnClick");
		Assert.Equal(to, Messenger.GetCurrentState());
		// The starting screen is entered again before Escape, so each route is checked from the
		// same place.
		Messenger.EnterState(from);
		Key(KeyCode.Escape);
		Assert.Equal(to, Messenger.GetCurrentState());
	}

	[Fact]
	public void OptionsHelpAndBuyCoinsReturnToTheScreenBefore()
	{
		// Options opened from the event list return there on Back. The Options object is destroyed
		// and made anew on the next entry, and help and buy coins return to options, buy coins
		// also removing its clone.
		MainScenceManger menu = Menu();
		Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
		Send("Menu", "UISettingBtnOnClick");
		Scene.Wait(Scene.FrameTime);
		GameObject options = menu.UIOptions;
		Assert.Equal(ScenceState.OPTIONS_STATE, Messenger.GetCurrentState());
		Send("Menu", "UIBackButtonOnClick");
		Assert.Equal(ScenceState.SELECT_EVENT_STATE, Messenger.GetCurrentState());
		Assert.True(options == null);
		Messenger.EnterState(ScenceState.OPTIONS_STATE);
		Assert.True(menu.UIOptions != null && menu.UIOptions != options);

		Messenger.EnterState(ScenceState.PICHELP_STATE);
		Key(KeyCode.Escape);
		Assert.Equal(ScenceState.OPTIONS_STATE, Messenger.GetCurrentState());
		Messenger.EnterState(ScenceState.BUY_COINS_STATE);
		Assert.NotNull(GameObject.Find("UIBuyCoins(Clone)"));
		Key(KeyCode.Escape);
		Assert.Equal(ScenceState.OPTIONS_STATE, Messenger.GetCurrentState());
		Assert.Null(GameObject.Find("UIBuyCoins(Clone)"));
	}

	[Fact]
	public void BuyCoinsTipHoldsTheDialogStateWhileOpen()
	{
		Menu();
		// isDialogState is expected to be true only while the buy-coins tip is open. Leaving for
		// the main menu clears it and removes the dialog.
		Messenger.EnterState(ScenceState.BUY_COINS_TIPS);
		Assert.True(MySingleTouchPointButton.isDialogState);
		Assert.NotNull(GameObject.Find("UIDialogBuyCoins(Clone)"));
		Messenger.EnterState(ScenceState.MAIN_STATE);
		Assert.False(MySingleTouchPointButton.isDialogState);
		Assert.Null(GameObject.Find("UIDialogBuyCoins(Clone)"));
	}

	[Fact]
	public void EscapeOnTheMainMenuSavesReleasesBillingAndQuits()
	{
		// Escape on the main menu must write the prefs file, including Grade_0_0=2 in
		// PlayerPrefs.Save's key=value form, make DestoryBilling the last Android call, and quit.
		File.Delete("PlayerPrefs.txt");
		Menu();
		PlayerPrefs.SetInt("Grade_0_0", 2);
		Key(KeyCode.Escape);
		Assert.Contains("Grade_0_0=2", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal("DestoryBilling()", Host.androidCalls[Host.androidCalls.Count - 1]);
		Assert.True(Host.quit);
	}

	[Fact]
	public void ListsShowTheMissingGradePoints()
	{
		Menu();
		Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
		// With no grades saved the counter reads 135k plus four spaces. Grades 3, 1 and 0 for
		// event 0 lower it to 131k, by 4, the same as 3 + 1 + 0, once the list is reopened.
		Assert.Equal("135k    ", Get<GUIText>("UIShowAllCpNum").text);

		PlayerPrefs.SetInt("Grade_0_0", 3);
		PlayerPrefs.SetInt("Grade_0_1", 1);
		PlayerPrefs.SetInt("Grade_0_2", 0);
		Send("Menu", "EventItemSrollViewOnClick");
		Assert.Equal("131k    ", Get<GUIText>("UIShowAllCpNum").text);
	}

	[Fact]
	public void OptionsFlipTheControlModeAndResetTheTutorialsOnce()
	{
		Menu();
		// The mode starts on Gravity. The left button switches to Touch, saving ControlType 1 and
		// setting the slider to 1, and the right button sets both back to 0.
		Assert.Equal("Gravity", Get<GUITexture>("UIOptionsControlMode").texture.name);
		Send("UIOptionsControl", "UIOptionsControlLeftBtnOnClick");
		Assert.Equal("Touch", Get<GUITexture>("UIOptionsControlMode").texture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
		Assert.Equal(1, Get<SliderPanel>("UIOptionsParAdjust").initSlider);
		Send("UIOptionsControl", "UIOptionsControlRightBtnOnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
		Assert.Equal(0, Get<SliderPanel>("UIOptionsParAdjust").initSlider);

		// With 1 saved for all three modes, the first press is expected to make ReadShowTutorials
		// true for each, turn on help mode and load Loading. loadedLevel is cleared so the second
		// press can be seen to load nothing.
		for (int mode = 0; mode < 3; mode++)
		{
			GameData.SaveShowTutorials(mode, 1);
		}
		Send("UIOptionsControl", "UIOptionsTutoriasBtnOnClick");
		Assert.True(GameData.ReadShowTutorials(0) && GameData.ReadShowTutorials(1) && GameData.ReadShowTutorials(2));
		Assert.True(GameManager.isHelpMode);
		Assert.Equal("Loading", Host.loadedLevel);
		Host.loadedLevel = null;
		Send("UIOptionsControl", "UIOptionsTutoriasBtnOnClick");
		Assert.Null(Host.loadedLevel);
	}
}
