/*
 * Checks rules that need little of the scene. These are what a Messenger listener sees on exit and
 * how EnterPreState returns, the performance cap taken from screen size and memory, and which
 * detail objects a performance value keeps. The rest cover the racer order MotorLapInfo sorts into
 * and the starting race type.
 */
using System;
using UnityEngine;
using Xunit;

public class RulesTests : SceneTest
{
	/// <summary>
	/// Records what GetCurrentState returns while ExitState runs.
	/// </summary>
	class Listener : EventState
	{
		public ScenceState currentOnExit;

		public override void ExitState(ScenceState state)
		{
			currentOnExit = Messenger.GetCurrentState();
		}
	}

	[Fact]
	public void ExitSeesTheStateBeingLeftAndPreStateReturnsToIt()
	{
		Listener listener = new GameObject("Listener").AddComponent<Listener>();
		Messenger.AddListener(listener);
		// Moving from MAIN to OPTIONS, the exit is expected to see MAIN. EnterPreState then exits
		// OPTIONS and returns to MAIN.
		Messenger.EnterState(ScenceState.MAIN_STATE);
		Messenger.EnterState(ScenceState.OPTIONS_STATE);
		Assert.Equal(ScenceState.MAIN_STATE, listener.currentOnExit);

		Messenger.EnterPreState();
		Assert.Equal(ScenceState.OPTIONS_STATE, listener.currentOnExit);
		Assert.Equal(ScenceState.MAIN_STATE, Messenger.GetCurrentState());
		Messenger.RemoveListener(listener);
	}

	/// <summary>
	/// Each row gives width, height, system and graphics memory, the expected cap, and what a
	/// request of 255 returns. A request of 100 gives the lesser of cap and 100, for example 100
	/// with cap 119 and 0 with cap 0.
	/// </summary>
	[Theory]
	[InlineData(320, 240, 1024, 200, 0, 0)]
	[InlineData(480, 320, 1024, 64, 0, 0)]
	[InlineData(480, 320, 1024, 200, 119, 119)]
	[InlineData(800, 480, 1024, 64, 119, 119)]
	[InlineData(800, 480, 499, 200, 189, 189)]
	[InlineData(800, 480, 768, 200, 240, 240)]
	[InlineData(800, 480, 1024, 200, 255, 255)]
	[InlineData(960, 540, 399, 59, 119, 119)]
	[InlineData(960, 540, 1024, 59, 189, 189)]
	[InlineData(960, 540, 1024, 159, 240, 240)]
	[InlineData(1280, 720, 1024, 100, 189, 189)]
	[InlineData(1280, 720, 1024, 159, 240, 240)]
	[InlineData(1280, 720, 1024, 200, 255, 255)]
	public void PerformanceIsCappedAndClampedByScreenAndMemory(int width, int height, int memory, int graphics, int cap, int value)
	{
		Host.systemMemorySize = memory;
		Host.graphicsMemorySize = graphics;
		Performance.SetScreen(width, height);
		Assert.Equal(cap, Performance.getMaxPerformacceValue());
		Assert.Equal(value, Performance.setPerformanceValue(255));
		Assert.Equal(Math.Min(cap, 100), Performance.setPerformanceValue(100));
	}

	[Fact]
	public void PerformanceValueHidesDetailBelow70()
	{
		// Host.Reset keeps the previous test's memory sizes, so graphics memory is set again. At
		// 69 both HighDetail objects are gone, and at 70 they are back.
		Host.graphicsMemorySize = 200;
		Performance.SetScreen(800, 480);
		Scene.Build();
		Scene.Wait(0.05f);
		Performance.setPerformanceValue(69);
		Assert.Null(GameObject.Find("HighDetail1"));
		Assert.Null(GameObject.Find("HighDetail2"));
		Performance.setPerformanceValue(70);
		Assert.NotNull(GameObject.Find("HighDetail1"));
		Assert.NotNull(GameObject.Find("HighDetail2"));
	}

	[Fact]
	public void StandingsSortLeaderFirst()
	{
		// Leader first: more laps wins, then a later point on the same lap, then, at the same
		// point, the smaller distance.
		MotorLapInfo behind = new MotorLapInfo { currentLap = 2, currentPoint = 5, distance = 3 };
		MotorLapInfo nearer = new MotorLapInfo { currentLap = 2, currentPoint = 5, distance = 1 };
		MotorLapInfo laterPoint = new MotorLapInfo { currentLap = 2, currentPoint = 6, distance = 9 };
		MotorLapInfo moreLaps = new MotorLapInfo { currentLap = 3, currentPoint = 0 };
		MotorLapInfo[] racers = { behind, nearer, laterPoint, moreLaps };
		Array.Sort(racers);
		Assert.Equal(new[] { moreLaps, laterPoint, nearer, behind }, racers);
	}

	[Fact]
	public void RaceTypeKeepsTheModeSetAndStartsInTimeMode()
	{
		// Time mode is expected at the start. The test sets it back at the end because SceneTest
		// does not reset RaceType.
		Assert.Equal(RaceType.RACETYPE.TIME_TYPE, RaceType.GetCurrentRaceType());
		RaceType.SetCurrentRaceType(RaceType.RACETYPE.SURVIVAL_TYPE);
		Assert.Equal(RaceType.RACETYPE.SURVIVAL_TYPE, RaceType.GetCurrentRaceType());
		RaceType.SetCurrentRaceType(RaceType.RACETYPE.TIME_TYPE);
	}
}
