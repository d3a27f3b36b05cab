// The program's start: a small player that plays the engine's part in place of Unity (not rebuilt).
// It loads scene 0, then reads commands from standard input, one a line, until the input ends, and
// shows the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.file = "player.prefs";
		PlayerPrefs.Load();
		Run(() => Engine.LoadLevel(0));
		Console.WriteLine("scene 0 loaded; commands: down|up|click|move X Y, key NAME, axis NAME VALUE, wait SECONDS, look, prefs");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Run(() => Command(w));
		}
		// Quitting saves the preferences, as Unity does.
		PlayerPrefs.Save();
	}

	static void Run(Action action)
	{
		try { action(); }
		catch (Exception e) { Console.WriteLine("exception: " + e); }
	}

	static float Number(string[] w, int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "down":
			case "up":
			case "move":
				Input.mousePosition = new Vector3(Number(w, 1), Number(w, 2), 0);
				if (w[0] != "move") Input.SetMouseButton(0, w[0] == "down");
				Engine.Frame();
				break;
			case "click":
				Command(new[] { "down", w[1], w[2] });
				Command(new[] { "up", w[1], w[2] });
				break;
			// A key here is down for exactly one frame and up the next, while in Unity it stays
			// down for every frame that it is held.
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Input.SetKey(key, true);
				Engine.Frame();
				Input.SetKey(key, false);
				Engine.Frame();
				break;
			case "axis":
				Input.SetAxis(w[1], Number(w, 2));
				Engine.Frame();
				break;
			case "wait":
				// Frames run only on commands, not in real time as in Unity: wait runs its seconds
				// divided by Engine.step, rounded, and at least one frame, so wait 0 still runs
				// one frame.
				for (int i = 0; i < Math.Max(1, (int)Math.Round(Number(w, 1) / Engine.step)); i++) Engine.Frame();
				break;
			case "look":
				Console.WriteLine(Look());
				break;
			case "prefs":
				Console.WriteLine(PlayerPrefs.Text());
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	/// <summary>
	/// The screen as text: the scene, what GUI drew last frame, and the active objects that show
	/// something, with the screen point where a click reaches each clickable one.
	/// </summary>
	public static string Look()
	{
		List<string> lines = new List<string> { string.Format("scene {0}, {1:0.00} s since load, timeScale {2}", Application.loadedLevel, Time.timeSinceLevelLoad, Time.timeScale) };
		lines.AddRange(GUI.drawn.Select(d => "  gui " + d));
		foreach (GameObject o in Engine.Objects())
		{
			List<string> parts = new List<string>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null) parts.Add("sprite " + (sprite.sprite != null ? sprite.sprite.name : "none") + (sprite.color.a < 1 ? " alpha " + sprite.color.a.ToString("0.00") : ""));
			TextMesh text = o.GetComponent<TextMesh>();
			if (text != null) parts.Add("text \"" + text.text + "\"");
			GUITexture picture = o.guiTexture;
			if (picture != null) parts.Add("picture " + (picture.texture != null ? picture.texture.name : "none") + " alpha " + picture.color.a.ToString("0.00") + " inset " + picture.pixelInset);
			Animation animation = o.animation;
			if (animation != null && animation.playing != null) parts.Add("animation " + animation.playing);
			foreach (AudioSource a in o.GetComponentsInChildren<AudioSource>().Where(a => a.gameObject == o))
				parts.Add(string.Format("audio {0} {1} volume {2:0.##} pitch {3:0.##}{4}", a.clip != null ? a.clip.name : "-", a.isPlaying ? "playing" : "stopped", a.volume, a.pitch, a.lastOneShot != null ? " last " + a.lastOneShot.name : ""));
			string click = ClickPoint(o);
			if (click != null) parts.Add(click);
			if (parts.Count == 0 && o.components.Count == 1) continue;
			lines.Add("  " + o.name + " at " + o.transform.position + " turned " + o.transform.rotation.eulerAngles + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		}
		return string.Join("\n", lines);
	}

	static string ClickPoint(GameObject o)
	{
		Button button = o.GetComponent<Button>();
		if (button != null && button.GuiCamera != null)
		{
			Vector3 p = button.GuiCamera.WorldToScreenPoint(o.transform.position);
			return string.Format("click {0:0} {1:0}", p.x, p.y);
		}
		Collider collider = o.collider;
		if (collider == null || collider is WheelCollider) return null;
		foreach (Camera camera in Engine.Objects().Select(c => c.GetComponent<Camera>()).Where(c => c != null))
		{
			Vector3 p = camera.WorldToScreenPoint(o.transform.position);
			RaycastHit hit;
			if (p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height && p.z > 0
				&& Physics.Raycast(camera.ScreenPointToRay(p), out hit) && hit.collider == collider)
				return string.Format("click {0:0} {1:0}", p.x, p.y);
		}
		return null;
	}
}
