using UnityEngine;

/// <summary>
/// Base of the scripts that listen to Messenger; each overrides what it needs.
/// </summary>
public class EventState : MonoBehaviour
{
	public virtual void EnterState(ScenceState state)
	{
	}

	public virtual void ExitState(ScenceState state)
	{
	}

	public virtual void ChangePerformanceValue(int iValue)
	{
	}
}
