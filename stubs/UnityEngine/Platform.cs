// Stand-in for Unity's engine (not the game): time, input, device, saved data, assets and the
// Android side, each reading or recording what Host holds.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Host.now; } }
		public static float deltaTime { get { return Host.deltaTime; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.mouseDown;
		}

		public static Touch[] touches { get { return Host.touches.ToArray(); } }
		public static int touchCount { get { return Host.touches.Count; } }
	}

	public static class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return Host.systemMemorySize; } }
		public static int graphicsMemorySize { get { return Host.graphicsMemorySize; } }
	}

	public static class Application
	{
		public static void Quit()
		{
			Host.quit = true;
		}

		public static void LoadLevel(string name)
		{
			Host.loadedLevel = name;
		}
	}

	/// <summary>
	/// Values in memory; Save writes them as key=value lines to a file in the working folder,
	/// read back on first use.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(FileName))
				{
					foreach (string line in File.ReadAllLines(FileName))
					{
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
			}
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values())
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(FileName, lines);
		}
	}

	/// <summary>
	/// The game ships no prefabs or art: each load is a blank placeholder named after its path,
	/// outside the scene until instantiated.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			return new GameObject(path, false);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(GameObject))
			{
				return Load(path);
			}
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	/// <summary>
	/// The Android side is not here: calls are recorded in Host, and Call&lt;T&gt; answers what
	/// the host set for that method, default(T) when unset.
	/// </summary>
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			Host.androidCalls.Add(methodName + "(" + string.Join(", ", args) + ")");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			object answer;
			return Host.androidAnswers.TryGetValue(methodName, out answer) ? (T)answer : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		/// <summary>
		/// Any static field, such as UnityPlayer's currentActivity, is a stand-in Android object.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
		}
	}
}
