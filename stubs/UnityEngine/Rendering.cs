// Stand-in for the Unity engine (not served by any registry): cameras, pictures, texts, sounds and
// animations. Nothing is rendered; each stores what the scripts set so that the host can show it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A plain orthographic projection: orthographicSize world units from the screen's centre to its
	/// top, looking along the camera's forward. The main camera is the one tagged MainCamera.
	/// </summary>
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o != null ? o.GetComponent<Camera>() : null;
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + transform.right * ((p.x - Screen.width / 2f) * unitsPerPixel)
				+ transform.up * ((p.y - Screen.height / 2f) * unitsPerPixel) + transform.forward * p.z;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) / unitsPerPixel + Screen.width / 2f,
				Vector3.Dot(d, transform.up) / unitsPerPixel + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public class Texture : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture(int width, int height) { this.width = width; this.height = height; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height) { }
	}

	/// <summary>
	/// A picture of a scene, with its size in pixels.
	/// </summary>
	public class Sprite : Object
	{
		public Rect rect { get; private set; }
		internal Sprite(string name, float width, float height) { this.name = name; rect = new Rect(0, 0, width, height); }
	}

	public class Renderer : Component
	{
		public Color color = Color.white;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>
	/// A picture on the screen: its object's position is in viewport units (0 to 1).
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	/// <summary>
	/// Records what plays: the clip, volume, pitch, whether it plays, and the last one-shot.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public AudioClip lastOneShot;
		bool playing;
		float startsAt;

		public bool isPlaying { get { return playing && Time.time >= startsAt; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { playing = true; startsAt = Time.time + delay; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + (clip != null ? clip.name : "none")); }
	}

	public enum WrapMode { Once, Loop }

	public class AnimationState
	{
		public int layer;
	}

	/// <summary>
	/// Records the clip that plays.
	/// </summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool Play(string animation) { playing = animation; return true; }
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}
}
