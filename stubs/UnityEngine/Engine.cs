// Stand-in for the Unity engine (not served by any registry): the frame loop, coroutines, level
// loading, time, screen, application, saved preferences, resources and the device calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Plays the engine's part: each frame advances time, starts new components, then calls Update,
	/// moves bodies, runs coroutines, LateUpdate and OnGUI; a level asked for loads at the frame's end.
	/// </summary>
	public static class Engine
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int levelToLoad = -1;

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.now += (double)step * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in Behaviours()) if (Live(b)) Call(b, "Update", null);
			Physics.Step();
			foreach (Coroutine c in coroutines.ToArray()) c.Run();
			foreach (MonoBehaviour b in Behaviours()) if (Live(b)) Call(b, "LateUpdate", null);
			GUI.drawn.Clear();
			GUI.controls = 0;
			// A new press, or a new scene, leaves no button pressed.
			if (Input.GetMouseButtonDown(0)) GUI.pressed = -1;
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b)) { GUI.Reset(); Call(b, "OnGUI", null); }
			Input.EndFrame();
			if (levelToLoad >= 0) LoadLevel(levelToLoad);
		}

		/// <summary>
		/// The current objects go and scene n is built.
		/// </summary>
		public static void LoadLevel(int n)
		{
			levelToLoad = -1;
			GUI.pressed = -1;
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			Application.loadedLevel = n;
			Time.levelStart = Time.now;
			Scenes.Build(n);
		}

		public static IEnumerable<GameObject> Objects() { return objects.Where(o => o.activeInHierarchy).ToArray(); }

		/// <summary>
		/// Awake runs as a behaviour is added to, or copied with, an active object.
		/// </summary>
		internal static Component Awake(Component c)
		{
			if (c is MonoBehaviour && c.gameObject.activeInHierarchy) Call(c, "Awake", null);
			return c;
		}

		static MonoBehaviour[] Behaviours() { return Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }
		static bool Live(Behaviour b) { return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		/// <summary>
		/// Calls a method by name, private ones too, as Unity does; nothing when there is none.
		/// </summary>
		internal static object Call(object target, string name, object value)
		{
			Type type = target.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Run();
			return c;
		}
	}

	/// <summary>
	/// A running coroutine: it goes on each frame, or when its WaitForSeconds has passed in scaled time.
	/// </summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float resumeAt;

		internal void Run()
		{
			if (owner.gameObject.destroyed || !owner.gameObject.activeInHierarchy) { Stop(); return; }
			if (Time.time < resumeAt) return;
			if (!routine.MoveNext()) { Stop(); return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait != null ? Time.time + wait.seconds : 0;
		}
		void Stop() { Engine.coroutines.Remove(this); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		// Counted in double so that long runs keep whole steps.
		internal static double now, levelStart;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
		public static float timeScale = 1f;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor; } }
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public enum ScreenOrientation { Landscape, LandscapeLeft }

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// The device and the Android host: each call is printed and does nothing else.
	/// </summary>
	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("Handheld.Vibrate()"); }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string methodName)
		{
			Console.WriteLine(className + "." + methodName + "()");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}

	/// <summary>
	/// Keys and values in memory; Save writes them to the file that the host names.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static string file;

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static string Text()
		{
			return string.Join("\n", values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Value));
		}
		public static void Save() { if (file != null) File.WriteAllText(file, Text() + "\n"); }
		public static void Load()
		{
			if (file == null || !File.Exists(file)) return;
			foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[1] == "f" ? (object)float.Parse(f[2]) : f[2];
		}
	}

	/// <summary>
	/// Reads the game's assets from Resources/ beside the program: .png pictures, .wav sounds,
	/// and a GUISkin as its button's picture. A missing file gives null.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static Object Load(string path, Type type)
		{
			Object o;
			if (loaded.TryGetValue((path, type), out o)) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (type == typeof(AudioClip) ? ".wav" : ".png"));
			if (!File.Exists(file)) return null;
			string name = Path.GetFileName(path);
			if (type == typeof(AudioClip)) o = new AudioClip { name = name };
			else
			{
				byte[] b = File.ReadAllBytes(file);
				Texture2D t = new Texture2D((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]) { name = name };
				o = type == typeof(GUISkin) ? new GUISkin(t) { name = name } : (Object)t;
			}
			return loaded[(path, type)] = o;
		}
	}
}
