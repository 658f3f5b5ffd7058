using UnityEngine;

/// <summary>
/// Calls on the Android activity: the splash wait view, invitations, feature ads, market links
/// and billing.
/// </summary>
public class AndroidManger
{
	public static AndroidJavaObject currentActivity =
		new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

	/// <summary>
	/// Seconds the splash screen stays up.
	/// </summary>
	public static float WaitTime()
	{
		return currentActivity.Call<float>("WaitTime");
	}

	public static void StopWaitView()
	{
		currentActivity.Call("StopWaitView");
	}

	public static void isHaveInvitation()
	{
		currentActivity.Call("isHaveInvitation");
	}

	public static void DisableFeatureView()
	{
		currentActivity.Call("DisableFeatureView");
	}

	public static void showFeatureView(int type)
	{
		currentActivity.Call("showFeatureView", type);
	}

	public static void DirectToMarket()
	{
		currentActivity.Call("DirectToMarket");
	}

	public static void DirectToMoreGame()
	{
		currentActivity.Call("DirectToMoreGame");
	}

	public static void DestoryBilling()
	{
		currentActivity.Call("DestoryBilling");
	}
}
