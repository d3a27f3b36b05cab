using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the engine stand-in as the player does: loads a scene, runs frames, clicks.
/// </summary>
static class Play
{
	/// <summary>
	/// Loads the scene with fresh settings, after <paramref name="before"/> has set what it needs.
	/// </summary>
	public static void Load(int scene, Action before = null)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.WindowsEditor;
		Screen.width = 800;
		Screen.height = 480;
		Input.touches = new Touch[0];
		Input.mousePosition = Vector3.zero;
		Input.SetMouseButton(0, false);
		Input.SetAxis("Horizontal", 0);
		if (before != null) before();
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.step); i++) Engine.Frame();
	}

	public static void Down(float x, float y) { Mouse(x, y, true); }
	public static void Up(float x, float y) { Mouse(x, y, false); }
	public static void Click(float x, float y) { Down(x, y); Up(x, y); }
	public static void Move(float x, float y) { Mouse(x, y, null); }
	static void Mouse(float x, float y, bool? pressed)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		if (pressed != null) Input.SetMouseButton(0, pressed.Value);
		Engine.Frame();
	}

	/// <summary>Clicks the object where the GUI camera shows it.</summary>
	public static void ClickOn(string name)
	{
		Vector3 p = Get<Camera>("GUI Camera").WorldToScreenPoint(GameObject.Find(name).transform.position);
		Click(p.x, p.y);
	}

	/// <summary>Where a click reaches the GUI button that the last frame drew with this skin.</summary>
	public static Vector2 ButtonPoint(string skin)
	{
		string[] w = GUI.drawn.First(d => d.StartsWith("button " + skin + " ")).Split(' ');
		return new Vector2(float.Parse(w[w.Length - 2]), float.Parse(w[w.Length - 1]));
	}

	public static void ClickButton(string skin)
	{
		Vector2 p = ButtonPoint(skin);
		Click(p.x, p.y);
	}

	/// <summary>Loads a level and waits until its intro has started the clock.</summary>
	public static void StartLevel(int scene, Action before = null)
	{
		Load(scene, before);
		Wait(4.2f);
	}

	/// <summary>What the action printed.</summary>
	public static string Printed(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter s = new StringWriter();
		Console.SetOut(s);
		try { action(); }
		finally { Console.SetOut(old); }
		return s.ToString();
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
