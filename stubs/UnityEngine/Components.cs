// Stand-in for Unity's engine (not the game): assets and built-in components. Nothing is drawn,
// simulated or heard; each keeps the state the game's scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Camera : Component
	{
		/// <summary>
		/// One pixel is one unit, so the point is returned as it is.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			return pixelInset;
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Animation : Component
	{
		// Each call as "Play(clip)", "Play()" or "PlayQueued(clip)", oldest first.
		public List<string> played = new List<string>();

		public void Play()
		{
			played.Add("Play()");
		}

		public void Play(string animation)
		{
			played.Add("Play(" + animation + ")");
		}

		public void PlayQueued(string animation)
		{
			played.Add("PlayQueued(" + animation + ")");
		}

		internal override Component Clone()
		{
			Animation clone = (Animation)base.Clone();
			clone.played = new List<string>();
			return clone;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.VelocityChange ? force : force * (1 / mass));
		}

		/// <summary>
		/// Also turns the body by the offset of the point from it, crossed with the force, over
		/// its mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			AddForce(force, mode);
			angularVelocity = angularVelocity + Vector3.Cross(position - transform.position, force) * (1 / mass);
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
			Host.sounds.Add(clip == null ? "" : clip.name);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}
}
