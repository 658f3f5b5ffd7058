using System.Collections.Generic;

/// <summary>
/// Keeps the menu's current state and tells every listener of state and performance changes.
/// </summary>
public class Messenger
{
	private static List<EventState> listeners = new List<EventState>();
	private static ScenceState currentState = ScenceState.NULL_STATE;
	private static ScenceState preState = ScenceState.NULL_STATE;

	public static void AddListener(EventState listener)
	{
		listeners.Add(listener);
	}

	public static void RemoveListener(EventState listener)
	{
		listeners.Remove(listener);
	}

	/// <summary>
	/// Listeners exit while GetCurrentState() still gives the state being left; the left state is
	/// kept for EnterPreState. Calls go to a copy of the list, so a listener may add or remove
	/// itself meanwhile.
	/// </summary>
	public static void EnterState(ScenceState state)
	{
		foreach (EventState listener in listeners.ToArray())
		{
			listener.ExitState(state);
		}
		preState = currentState;
		currentState = state;
		foreach (EventState listener in listeners.ToArray())
		{
			listener.EnterState(state);
		}
	}

	public static void EnterPreState()
	{
		EnterState(preState);
	}

	public static ScenceState GetCurrentState()
	{
		return currentState;
	}

	public static void ChangePerformanceValue(int iValue)
	{
		foreach (EventState listener in listeners.ToArray())
		{
			listener.ChangePerformanceValue(iValue);
		}
	}
}
