// Stand-in for the Unity engine (not served by any registry): the immediate-mode GUI. It records
// what each frame draws; a button answers a mouse release inside its rect (y from the top) when
// the press was taken by that same button.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	/// <summary>
	/// A skin is its button's picture, the normal and the active background.
	/// </summary>
	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
		internal GUISkin(Texture2D picture) { button.normal.background = button.active.background = picture; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static bool enabled = true;
		public static Color color = Color.white;
		public static int depth;
		internal static float rotation;
		// Each button of a frame is known by its place in the drawing order; pressed is the one that
		// was drawn first under the mouse in the frame in which it went down, as Unity's hot control.
		internal static int controls, pressed = -1;
		/// <summary>What GUI drew in the last frame, one line each.</summary>
		public static readonly List<string> drawn = new List<string>();

		internal static void Reset()
		{
			skin = null;
			enabled = true;
			color = Color.white;
			rotation = 0;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + (image != null ? image.name : "none") + " " + position + (rotation != 0 ? " turned " + rotation.ToString("0") : ""));
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add(string.Format("button {0} {1}{2}, click {3:0} {4:0}", skin != null ? skin.name : "", position, enabled ? "" : " disabled",
				position.x + position.width / 2, Screen.height - position.y - position.height / 2));
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			int id = controls++;
			if (enabled && Input.GetMouseButtonDown(0) && pressed < 0 && position.Contains(mouse)) pressed = id;
			return enabled && Input.GetMouseButtonUp(0) && pressed == id && position.Contains(mouse);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.rotation += angle; }
	}
}
