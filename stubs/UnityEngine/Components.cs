// Stand-in for the Unity engine (Unity is not rebuilt): physics bodies, and the art and media
// components with no art or media behind them (blank textures, silent clips, clips that end at once).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal virtual Vector3 HalfSize() { return Abs(transform.lossyScale) * 0.5f; }

		internal static Vector3 Abs(Vector3 v) { return new Vector3(System.Math.Abs(v.x), System.Math.Abs(v.y), System.Math.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 HalfSize() { return Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes the size from a PNG header; there is no pixel data to keep.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
				return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		public Texture mainTexture;

		public void SetColor(string propertyName, Color color) { m_colors[propertyName] = color; }

		public Color GetColor(string propertyName)
		{
			Color c;
			return m_colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}

		internal Material Copy()
		{
			Material m = new Material();
			m.name = name;
			m.mainTexture = mainTexture;
			foreach (KeyValuePair<string, Color> entry in m_colors)
				m.m_colors[entry.Key] = entry.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material m_material;

		/// <summary>Each renderer gets its own copy of the shared material on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (m_material == null)
					m_material = sharedMaterial != null ? sharedMaterial.Copy() : new Material();
				return m_material;
			}
			set { m_material = value; }
		}
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState
	{
		public float speed = 1f;
	}

	/// <summary>No clip data is here, so every clip has ended as soon as it is played.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!m_states.TryGetValue(name, out state))
					m_states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play() { return true; }
		public bool Play(string animation) { return true; }
		public bool IsPlaying(string name) { return false; }
		public void Stop() { }
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	/// <summary>A silent source: Play keeps it playing until Stop; a one-shot ends at once.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		bool m_playing;

		public bool isPlaying { get { return m_playing; } }
		public void Play() { m_playing = true; }
		public void Stop() { m_playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	/// <summary>Maps the world plainly onto the viewport: a box of viewWidth by viewHeight around the camera.</summary>
	public class Camera : Behaviour
	{
		public float viewWidth = 20f, viewHeight = 12f;

		public static Camera main
		{
			get
			{
				Camera c = FindObjectOfType(typeof(Camera)) as Camera;
				return c != null ? c : new GameObject("Main Camera").AddComponent<Camera>();
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(0.5f + (p.x - c.x) / viewWidth, 0.5f + (p.y - c.y) / viewHeight, p.z - c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}
}
