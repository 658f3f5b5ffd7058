// Stand-in for Unity's engine (not the game): what Unity does beyond its API. A host plays frames,
// sets input, the screen, the device's memory and the Android side's answers here, and reads back
// what was recorded.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static int screenWidth = 800;
		public static int screenHeight = 480;
		public static int systemMemorySize = 1024;
		public static int graphicsMemorySize = 200;

		// Input of the next frame, cleared once it is played.
		public static List<KeyCode> keys = new List<KeyCode>();
		public static bool mouseDown;
		public static List<Touch> touches = new List<Touch>();

		// The Android side: answers by method name, and the calls made as "name(args)".
		public static Dictionary<string, object> androidAnswers = new Dictionary<string, object>();
		public static List<string> androidCalls = new List<string>();

		public static string loadedLevel;
		public static bool quit;
		public static List<string> sounds = new List<string>();

		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static double now;
		internal static float deltaTime;
		static int frame;
		const double Epsilon = 1e-6;

		/// <summary>
		/// Plays one frame: Start and Update on each live script, then due coroutines and invokes.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			deltaTime = seconds;
			now += seconds;
			foreach (GameObject go in scene.ToArray())
			{
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				{
					if (b.live && !b.started)
					{
						b.started = true;
						b.Call("Start");
					}
					if (b.live)
					{
						b.Call("Update");
					}
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && r.frame < frame && now + Epsilon >= r.due)
				{
					r.Resume();
				}
			}
			foreach (Invoke i in invokes.ToArray())
			{
				while (invokes.Contains(i) && now + Epsilon >= i.due)
				{
					i.due += i.rate;
					i.owner.Call(i.method);
				}
			}
			keys.Clear();
			mouseDown = false;
			touches.Clear();
		}

		/// <summary>
		/// Empties the scene (scripts get OnDisable), the clock, input, records and saved data.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray())
			{
				Object.Destroy(go);
			}
			routines.Clear();
			invokes.Clear();
			now = 0;
			keys.Clear();
			mouseDown = false;
			touches.Clear();
			androidAnswers.Clear();
			androidCalls.Clear();
			loadedLevel = null;
			quit = false;
			sounds.Clear();
			PlayerPrefs.values = new Dictionary<string, int>();
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			IEnumerator body;
			internal double due;
			internal int frame;

			internal Routine(MonoBehaviour owner, IEnumerator body)
			{
				this.owner = owner;
				this.body = body;
			}

			/// <summary>
			/// Runs to the next yield; null waits a frame, WaitForSeconds its time.
			/// </summary>
			internal void Resume()
			{
				routines.Remove(this);
				if (body.MoveNext())
				{
					WaitForSeconds wait = body.Current as WaitForSeconds;
					due = now + (wait == null ? 0 : wait.seconds);
					frame = Host.frame;
					routines.Add(this);
				}
			}
		}

		internal class Invoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float rate;

			internal Invoke(MonoBehaviour owner, string method, double due, float rate)
			{
				this.owner = owner;
				this.method = method;
				this.due = due;
				this.rate = rate;
			}
		}
	}
}
