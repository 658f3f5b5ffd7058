// The start: does Unity's part for one scene built from the game's scripts, as the scene file
// would, and plays it from lines typed on standard input. No game rule lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the scene: plain objects first, then each scripted object created inactive, its fields
/// filled, and activated once all are made.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Seconds one simulated frame lasts, so 20 frames make a second; each input line and each step
	/// of Wait moves Host on by this much.
	/// </summary>
	public const float FrameTime = 0.05f;
	/// <summary>
	/// Objects made through Script, in the order made; Build turns them all on only after every
	/// field is filled, and clears the list first so a second Build starts empty.
	/// </summary>
	static List<GameObject> scripted = new List<GameObject>();

	public static void Wait(float seconds)
	{
		// Rounds to whole frames: wait 0.12 gives 2.4, so 2 frames or 0.1 seconds; wait 0.01 gives
		// 0.2, so no frame runs at all.
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
		{
			Host.Frame(FrameTime);
		}
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		// The GameObject constructor puts the object into Host.scene; setting transform.parent
		// also adds it to the parent's children, which SetActiveRecursively and copying follow.
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject go = Make(name);
		// Made inactive before the component is added, so the wake inside AddComponent finds the
		// object not live, and Awake and OnEnable wait until Build activates it with its fields
		// set.
		go.active = false;
		scripted.Add(go);
		return go.AddComponent<T>();
	}

	static T Asset<T>(string name) where T : Object
	{
		// The cast is direct, so a loaded object of another type throws instead of giving null.
		return (T)Resources.Load(name, typeof(T));
	}

	public static void Build()
	{
		scripted.Clear();
		MainScenceManger menu = Script<MainScenceManger>("Menu");
		menu.CameraObject = Make("MainCamera");
		menu.CameraObject.AddComponent<Animation>();
		menu.Loading = Make("Loading");
		menu.UIMainBtn = Make("UIMainBtn");
		menu.UICarrerButton = Make("UICarrerButton", menu.UIMainBtn);
		menu.UIQuickRaceButton = Make("UIQuickRaceButton", menu.UIMainBtn);
		menu.UIMoreGameButton = Make("UIMoreGameButton", menu.UIMainBtn);
		menu.UIPropButton = Make("UIPropButton", menu.UIMainBtn);
		foreach (GameObject button in new GameObject[] { menu.UICarrerButton, menu.UIQuickRaceButton, menu.UIMoreGameButton })
		{
			button.AddComponent<Animation>();
		}
		menu.UIBottomBtn = Make("UIBottomBtn");
		menu.UIBack = Make("UIBack");
		menu.UISelectEvent = Make("UISelectEvent");
		menu.UISelectEventFlag = Make("UISelectEventFlag", menu.UISelectEvent);
		menu.UISelectEventFlag.AddComponent<GUITexture>();
		menu.UISelectEventFlagTexture1 = Asset<Texture2D>("EventFlag");
		menu.UISelectEventFlagTexture2 = Asset<Texture2D>("SeriesFlag");
		menu.UILastBk = Make("UILastBk");
		menu.UILastBk.AddComponent<Animation>();
		menu.UIShowAllCpNumShow = Script<SimplifyShowNum>("UIShowAllCpNum");
		menu.UIShowAllCpNumShow.gameObject.AddComponent<GUIText>();
		// These start inactive; they are not in scripted, so the activation at the end of Build
		// leaves them off.
		foreach (GameObject panel in new GameObject[] { menu.UIBack, menu.UISelectEvent, menu.UISelectEventFlag, menu.UILastBk })
		{
			panel.active = false;
		}
		// Only the inset is given; the stub's GetScreenRect returns it as is, a rectangle from
		// 200,120 to 600,360.
		Make("UIPopUpBk").AddComponent<GUITexture>().pixelInset = new Rect(200, 120, 400, 240);

		Script<SliderPanel>("UIOptionsParAdjust");
		OptionControl options = Script<OptionControl>("UIOptionsControl");
		options.touchTexture = Asset<Texture2D>("Touch");
		options.gravityTexture = Asset<Texture2D>("Gravity");
		options.UIOptionsControlMode = Make("UIOptionsControlMode");
		options.UIOptionsControlMode.AddComponent<GUITexture>();

		Script<PerformancceManger>("PerformancceManger").GameObjects = new GameObject[] { Make("HighDetail1"), Make("HighDetail2") };

		GameObject spray = (GameObject)Resources.Load("Spray");
		// The spray script goes onto the loaded object itself, before that object becomes the
		// pool's prefab.
		spray.AddComponent<DestoryMyself>();
		Script<ObjectPooling>("SprayPool").ObjectPrefab = spray;

		GameObject props = Script<RotationProp>("Props").gameObject;
		Make("Prop1", props);
		Make("Prop2", props);
		ScenceWidgetManger widgets = Script<ScenceWidgetManger>("TrackWidgets");
		widgets.material = Asset<Material>("Track");
		widgets.StartTrs = Make("StartPoint").transform;
		widgets.StartTrs.position = new Vector3(12, 0, 30);
		widgets.TempStartTrs = Make("SpareStart").transform;
		Script<TimePoint>("TimePoint");

		Camera uiCamera = Make("UICamera").AddComponent<Camera>();
		Script<ShowMap>("Map").UICamera = uiCamera;
		ScaleUI speedometer = Script<ScaleUI>("Speedometer");
		speedometer.UICamera = uiCamera;
		speedometer.transform.position = new Vector3(300, -180, 2);
		SkyBoxChange sky = Script<SkyBoxChange>("SkyBox");
		sky.gameObject.AddComponent<Renderer>().sharedMaterial = Asset<Material>("Sky");

		Test test = Script<Test>("Test");
		test.gameObject.AddComponent<Animation>();
		test.gameObject.AddComponent<Rigidbody>();
		Script<TestMotor>("TestMotor").gameObject.AddComponent<Rigidbody>();
		GameObject train = Make("Train");
		train.AddComponent<Animation>();
		Script<TrainsControl>("TrainTrigger").trains = train;

		MotorBoatControl boat = Script<MotorBoatControl>("Boat");
		boat.gameObject.AddComponent<Collider>();
		MotorHead head = Script<MotorHead>("BoatHead");
		head.transform.parent = boat.transform;
		head.MotorBoatControlScripts = boat;
		GameObject wall = Make("Wall");
		// The wall sits on layer 18 while the buoy keeps layer 0, so the two colliders differ only
		// by layer.
		wall.layer = 18;
		wall.AddComponent<Collider>();
		Make("Buoy").AddComponent<Collider>();

		// Turning each on wakes its scripts, Awake then OnEnable, in creation order: the menu
		// first, the boat's head last.
		foreach (GameObject go in scripted)
		{
			go.active = true;
		}
		// The boat readies its spray pool as it starts.
		GameObject.Find("SprayPool").GetComponent<ObjectPooling>().Init();
	}
}

/// <summary>
/// Stands in for the options' slider panel, whose script is not among the game's: keeps the
/// control mode that InitSlider was sent.
/// </summary>
public class SliderPanel : MonoBehaviour
{
	/// <summary>
	/// Stays -1 until InitSlider arrives, so the state dump shows whether the message came and with
	/// which mode.
	/// </summary>
	public int initSlider = -1;

	/// <summary>
	/// Private, yet reached by SendMessage, since the stub's Call also looks at non-public methods.
	/// </summary>
	void InitSlider(int mode)
	{
		initSlider = mode;
	}
}

public static class Program
{
	const string Lines = "lines: wait S | key NAME | touch X Y | click | send OBJECT MESSAGE [ARG] | enter STATE | perf N | spray center|left|right | show [OBJECT]";
	/// <summary>
	/// Classes whose public static fields go into every state snapshot as Type.field lines.
	/// </summary>
	static readonly Type[] Statics = { typeof(GameManager), typeof(GameMode), typeof(MainScenceManger), typeof(UIPopUp), typeof(MySingleTouchPointButton), typeof(QuickRace) };

	public static void Main(string[] args)
	{
		bool offline = false;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				// Each option with a value takes the next argument through ++i; an option given
				// last without its value throws IndexOutOfRangeException, which nothing here
				// catches.
				case "--scene": GameManager.currentScence = int.Parse(args[++i]); break;
				case "--menu-state": GameManager.isFirstEnterGame = false; GameManager.mainState = int.Parse(args[++i]); break;
				case "--screen":
					// For --screen 800x480 the split gives 800 and 480; a value without an x
					// throws on size[1].
					string[] size = args[++i].Split('x');
					Host.screenWidth = int.Parse(size[0]);
					Host.screenHeight = int.Parse(size[1]);
					break;
				case "--memory": Host.systemMemorySize = int.Parse(args[++i]); break;
				case "--graphics": Host.graphicsMemorySize = int.Parse(args[++i]); break;
				case "--offline": offline = true; break;
				// An unknown option prints the usage and returns before anything is built.
				default:
					Console.WriteLine("options: --scene N --menu-state N --screen WxH --memory MB --graphics MB --offline");
					return;
			}
		}
		Performance.SetScreen(Screen.width, Screen.height);
		// Answers for the Android calls, keyed by method name: WaitTime gets 2 seconds, and Init
		// gets false under --offline.
		Host.androidAnswers["WaitTime"] = 2f;
		Host.androidAnswers["Init"] = !offline;
		// Built after the options, so the static state they set is in place when the scripts wake.
		Scene.Build();
		Console.WriteLine(Lines);
		Dictionary<string, string> before = State(true);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// show prints without playing a frame and skips the diff, so before keeps the state of
			// the last command.
			if (words.Length > 0 && words[0] == "show")
			{
				Show(words.Length > 1 ? words[1] : null);
				continue;
			}
			try
			{
				// A blank line or an unknown command prints the help and takes no snapshot.
				if (words.Length == 0 || !Run(words))
				{
					Console.WriteLine(Lines);
					continue;
				}
			}
			catch (Exception e)
			{
				// A failing command still reaches the diff below, so whatever it changed before
				// throwing is printed.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			Dictionary<string, string> after = State(true);
			int changes = 0;
			// Keys that are new or have a new value print with that value; keys missing now print
			// as gone, such as an object removed from the scene.
			foreach (KeyValuePair<string, string> pair in after)
			{
				string old;
				if (!before.TryGetValue(pair.Key, out old) || old != pair.Value)
				{
					Console.WriteLine("  " + pair.Key + ": " + pair.Value);
					changes++;
				}
			}
			foreach (string key in before.Keys)
			{
				if (!after.ContainsKey(key))
				{
					Console.WriteLine("  " + key + ": gone");
					changes++;
				}
			}
			Console.WriteLine(changes == 0 ? "  no change" : "");
			before = after;
		}
		if (Host.quit)
		{
			Console.WriteLine("application quit");
		}
	}

	static bool Run(string[] w)
	{
		// wait, send, enter, perf and spray return at once, since wait plays its own frames and
		// the others act directly; key, touch and click only queue input and break out to play one
		// frame that consumes it.
		switch (w[0])
		{
			case "wait": Scene.Wait(Number(w[1])); return true;
			case "key": Host.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
			case "touch": Host.touches.Add(new Touch { position = new Vector2(Number(w[1]), Number(w[2])) }); break;
			case "click": Host.mouseDown = true; break;
			case "send":
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[2], w[3]) : null);
				return true;
			// Enum.Parse matches names with case, so an unknown state throws ArgumentException,
			// which Main catches and prints.
			case "enter": Messenger.EnterState(Enum.Parse<ScenceState>(w[1])); return true;
			case "perf": Performance.setPerformanceValue(int.Parse(w[1])); return true;
			case "spray":
				ObjectPooling pool = Find("SprayPool").GetComponent<ObjectPooling>();
				Transform boat = Find("Boat").transform;
				// Any word other than center goes to WaterSide, whose flag is true for left alone.
				if (w[1] == "center")
				{
					pool.WaterCenter(boat.position, boat.eulerAngles, 0);
				}
				else
				{
					pool.WaterSide(boat.position, boat.eulerAngles, 0, w[1] == "left");
				}
				return true;
			default: return false;
		}
		// Input lines are the input of the frame played now.
		Host.Frame(Scene.FrameTime);
		return true;
	}

	/// <summary>
	/// The menu and game state and the records, or the lines of one object.
	/// </summary>
	static void Show(string name)
	{
		// Without a name the objects are left out, giving only menu and game state and the
		// records.
		foreach (KeyValuePair<string, string> pair in State(name != null))
		{
			// Matches the object itself, its component and field lines and its numbered namesakes:
			// show Boat takes Boat, Boat.MotorBoatControl.isTouchSide and Boat#2, but not
			// BoatHead.
			if (name == null || pair.Key == name || pair.Key.StartsWith(name + ".") || pair.Key.StartsWith(name + "#"))
			{
				Console.WriteLine("  " + pair.Key + ": " + pair.Value);
			}
		}
		Console.WriteLine();
	}

	static float Number(string text)
	{
		// Invariant culture, so 0.5 parses the same under any locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		// Searches the whole scene, inactive objects included, unlike GameObject.Find, which needs
		// them active; the first of several namesakes wins.
		GameObject go = Host.scene.Find(o => o.name == name);
		if (go == null)
		{
			throw new ArgumentException("no object " + name);
		}
		return go;
	}

	/// <summary>
	/// A number, or another object: its Collision for OnCollision messages, else its Collider.
	/// </summary>
	static object Argument(string message, string text)
	{
		int whole;
		// Whole numbers first: 3 is sent as an int, 3.5 as a float, anything else as an object
		// name, and an unknown name throws from Find.
		if (int.TryParse(text, out whole))
		{
			return whole;
		}
		float number;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			return number;
		}
		GameObject other = Find(text);
		// Messages starting with OnCollision get a Collision; others get the Collider, which is
		// null when the object has none, and SendMessage then passes no argument at all.
		return message.StartsWith("OnCollision") ? (object)new Collision(other) : other.GetComponent<Collider>();
	}

	/// <summary>
	/// The menu and game state and what the stand-in recorded; with objects, a line for each
	/// object and each public field of its components.
	/// </summary>
	static Dictionary<string, string> State(bool objects)
	{
		Dictionary<string, string> lines = new Dictionary<string, string>();
		lines["menu state"] = Messenger.GetCurrentState().ToString();
		lines["performance"] = Performance.getPerformanceValue().ToString();
		foreach (Type type in Statics)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				lines[type.Name + "." + field.Name] = Format(field.GetValue(null));
			}
		}
		lines["level loaded"] = Host.loadedLevel ?? "none";
		lines["quit"] = Host.quit.ToString();
		// The records grow as calls happen and are numbered from 1, so each new call shows as a
		// new key in the diff.
		for (int i = 0; i < Host.androidCalls.Count; i++)
		{
			lines["android call " + (i + 1)] = Host.androidCalls[i];
		}
		for (int i = 0; i < Host.sounds.Count; i++)
		{
			lines["sound " + (i + 1)] = Host.sounds[i];
		}
		if (!objects)
		{
			return lines;
		}
		Dictionary<string, int> seen = new Dictionary<string, int>();
		foreach (GameObject go in Host.scene)
		{
			int count;
			// Namesakes are numbered in scene order: of two objects named Spray, the second is
			// Spray#2, and when the first leaves the scene the second becomes Spray, which the
			// diff reports as changes.
			seen[go.name] = count = seen.GetValueOrDefault(go.name) + 1;
			string key = count == 1 ? go.name : go.name + "#" + count;
			Transform t = go.transform;
			lines[key] = (go.active ? "active" : "inactive") + ", layer " + go.layer + ", position " + t.position + ", angles " + t.eulerAngles + ", scale " + t.localScale;
			foreach (Component c in go.GetComponents<Component>())
			{
				// The transform is skipped because its position, angles and scale are already on
				// the object's own line.
				if (c is Transform)
				{
					continue;
				}
				if (c is MonoBehaviour)
				{
					lines[key + "." + c.GetType().Name] = ((MonoBehaviour)c).enabled ? "enabled" : "disabled";
				}
				// DeclaredOnly leaves out public fields inherited from base classes.
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					lines[key + "." + c.GetType().Name + "." + field.Name] = Format(field.GetValue(c));
				}
			}
		}
		return lines;
	}

	static string Format(object value)
	{
		// Engine objects are checked first so their overloaded == applies: a destroyed one prints
		// null even though the reference is still set.
		if (value is Object)
		{
			Object asset = (Object)value;
			if (asset == null)
			{
				return "null";
			}
			if (asset is Material)
			{
				Material material = (Material)asset;
				return material.name + " scale " + material.mainTextureScale + " offset " + material.mainTextureOffset;
			}
			// Components print as the name of their object, so StartTrs shows StartPoint.
			return asset is Component ? ((Component)asset).gameObject.name : asset.name;
		}
		if (value == null)
		{
			return "null";
		}
		if (value is float)
		{
			// Up to three decimals with trailing zeros dropped: 0.05 prints 0.05, 1.23456 prints
			// 1.235, and 2 prints 2.
			return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		}
		if (value is string)
		{
			// Strings are quoted and handled before IEnumerable, which would otherwise list them
			// char by char.
			return "\"" + value + "\"";
		}
		if (value is IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value)
			{
				// Items are formatted in turn, so the GameObjects array prints as [HighDetail1,
				// HighDetail2].
				items.Add(Format(item));
			}
			return "[" + string.Join(", ", items) + "]";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
