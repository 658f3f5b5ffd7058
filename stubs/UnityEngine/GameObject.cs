// Stand-in for Unity's engine (not the game): objects, components and the messages Unity 3 sends
// them. Only what the game's scripts call; the frame loop lives in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Unity's fake null: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destroys at once in this stub, unlike Unity, which waits until the end of the frame;
		/// enabled scripts get OnDisable through active but never OnDestroy, which Unity sends.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.active = false;
				foreach (Transform child in go.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				Host.scene.Remove(go);
				foreach (Component c in go.components)
				{
					Host.routines.RemoveAll(r => r.owner == c);
					Host.invokes.RemoveAll(i => i.owner == c);
					c.destroyed = true;
				}
			}
			if ((object)obj != null)
			{
				obj.destroyed = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return ((GameObject)original).Copy(null);
		}

		/// <summary>
		/// The copy's scripts wake inside Copy before the position is set, so Awake and OnEnable
		/// see the original's position, unlike Unity, where they see the given one; the rotation
		/// argument is ignored, unlike Unity, which applies it.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.eulerAngles = new Vector3(); // identity, the only rotation there is here
			return copy;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		bool isActive = true;
		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
			{
				this.inScene = true;
				Host.scene.Add(this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal bool live { get { return isActive && inScene && !destroyed; } }

		/// <summary>
		/// The object's own flag; turning it on awakens its scripts first, later toggles call
		/// OnEnable and OnDisable.
		/// </summary>
		public bool active
		{
			get { return isActive; }
			set
			{
				if (value == isActive)
				{
					return;
				}
				isActive = value;
				foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				{
					if (value)
					{
						b.Wake();
					}
					else if (b.enabled && inScene)
					{
						b.Call("OnDisable");
					}
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(go => go.name == name && go.active);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
			{
				(component as MonoBehaviour).Wake();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		/// <summary>
		/// Calls the method on each script of this object; a coroutine is started, as Unity does.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			object[] args = value == null ? new object[0] : new object[] { value };
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				received |= b.Call(methodName, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Copies the object, its components and its children into the scene, then awakens the
		/// copy's scripts.
		/// </summary>
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copy.components.Clear();
			copy.layer = layer;
			copy.isActive = isActive;
			foreach (Component c in components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = null;
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			if (parent == null)
			{
				foreach (MonoBehaviour b in copy.transform.GetComponentsInChildren<MonoBehaviour>())
				{
					b.Wake();
				}
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Components of type T on this object and on every object below it.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>(gameObject.GetComponents<T>());
			foreach (Transform child in transform.children)
			{
				found.AddRange(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		internal Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 forward
		{
			get
			{
				float pitch = eulerAngles.x * Mathf.Deg2Rad;
				float yaw = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(Mathf.Sin(yaw) * Mathf.Cos(pitch), -Mathf.Sin(pitch), Mathf.Cos(yaw) * Mathf.Cos(pitch));
			}
		}

		/// <summary>
		/// Adds to the Euler angles, unlike Unity, which by default turns the object about its own
		/// axes.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}
	}

	public class MonoBehaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.live)
				{
					Call(value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal bool live { get { return isEnabled && gameObject.live && !destroyed; } }

		internal void Wake()
		{
			if (!gameObject.live)
			{
				return;
			}
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (live)
			{
				Call("OnEnable");
			}
		}

		/// <summary>
		/// Calls the named method whatever its access; returns whether this script has one.
		/// </summary>
		internal bool Call(string method, params object[] args)
		{
			foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				int count = m.GetParameters().Length;
				if (m.Name == method && count <= args.Length)
				{
					object result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, count == 0 ? new object[0] : args, null);
					if (result is IEnumerator)
					{
						StartCoroutine((IEnumerator)result);
					}
					return true;
				}
			}
			return false;
		}

		public void StartCoroutine(IEnumerator routine)
		{
			new Host.Routine(this, routine).Resume();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invoke(this, methodName, Host.now + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		internal override Component Clone()
		{
			MonoBehaviour clone = (MonoBehaviour)base.Clone();
			clone.awoken = false;
			clone.started = false;
			return clone;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
