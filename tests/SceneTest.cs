using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty stand-in, with the game's shared state as a fresh launch leaves
/// it, but past the splash unless the test asks for it.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		Host.androidAnswers["WaitTime"] = 2f;
		Host.androidAnswers["Init"] = true;
		GameManager.isFirstEnterGame = false;
		GameManager.mainState = 0;
		GameManager.currentScence = 0;
		GameManager.currentLevel = 0;
		GameManager.isHelpMode = false;
		UIPopUp.isPop = false;
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void Send(string name, string message, object value = null)
	{
		GameObject.Find(name).SendMessage(message, value);
	}

	protected static void Touch(float x, float y)
	{
		Host.touches.Add(new Touch { position = new Vector2(x, y) });
		Host.Frame(Scene.FrameTime);
	}

	protected static void Key(KeyCode key)
	{
		Host.keys.Add(key);
		Host.Frame(Scene.FrameTime);
	}
}
