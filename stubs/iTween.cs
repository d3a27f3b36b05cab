// Working replacement for the iTween tween plug-in (third-party, not served by any registry), written
// from its callers: tweens move, turn and fade objects over time with ease and loop types, and send
// their oncomplete message when they end.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// One running tween, a component of the object that it changes. A new tween of the same kind on an
/// object replaces the running one, unless its arguments are the same: then the newcomer is dropped.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeInOutBack, easeInBounce, easeOutBounce, easeInOutBounce }
	public enum LoopType { none, loop, pingPong }

	static GameObject cameraFade;

	string kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	EaseType ease;
	LoopType loop;
	bool begun, backwards;
	Vector3 fromVector, toVector;
	Quaternion fromRotation;
	float fromAlpha, toAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// An odd count here silently drops the last argument, unlike iTween, whose Hash logs an
		// error and returns null when the count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotateBy", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	/// <summary>
	/// A full-screen black picture, clear until a camera fade changes it.
	/// </summary>
	public static void CameraFadeAdd()
	{
		if (cameraFade) return;
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFade.AddComponent<GUITexture>().color = new Color(0, 0, 0, 0);
	}
	public static void CameraFadeFrom(Hashtable args)
	{
		CameraFadeAdd();
		Color c = cameraFade.guiTexture.color;
		c.a = Number(args, "amount", 1);
		cameraFade.guiTexture.color = c;
		args["alpha"] = 0f;
		Launch(cameraFade, "fade", args);
	}
	public static void CameraFadeTo(Hashtable args)
	{
		CameraFadeAdd();
		args["alpha"] = Number(args, "amount", 1);
		Launch(cameraFade, "fade", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween[] running = target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray();
		if (running.Any(t => t.args.Count == args.Count && args.Keys.Cast<object>().All(k => t.args.ContainsKey(k) && Equals(t.args[k], args[k])))) return;
		foreach (iTween old in running) old.End();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = args.ContainsKey("speed") ? Turns(args).magnitude / Number(args, "speed", 1) : Number(args, "time", 1);
		// With no easetype the stub eases linearly, unlike iTween, whose default ease type is
		// easeOutExpo.
		tween.ease = Choice(args, "easetype", EaseType.linear);
		tween.loop = Choice(args, "looptype", Choice(args, "loopType", LoopType.none));
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}
	// RotateBy's x, y and z count full turns.
	static Vector3 Turns(Hashtable args)
	{
		return new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * 360;
	}
	static T Choice<T>(Hashtable args, string key, T otherwise) where T : struct
	{
		return !args.ContainsKey(key) ? otherwise : args[key] is T ? (T)args[key] : (T)Enum.Parse(typeof(T), args[key].ToString());
	}

	void End()
	{
		enabled = false;
		gameObject.components.Remove(this);
	}

	void Begin()
	{
		begun = true;
		fromVector = transform.position;
		fromRotation = transform.localRotation;
		if (kind == "move")
			toVector = new Vector3(Number(args, "x", fromVector.x), Number(args, "y", fromVector.y), Number(args, "z", fromVector.z));
		if (kind == "rotate")
		{
			fromVector = transform.localEulerAngles;
			Vector3 target = (Vector3)args["rotation"];
			toVector = fromVector + new Vector3(Turn(fromVector.x, target.x), Turn(fromVector.y, target.y), Turn(fromVector.z, target.z));
		}
		fromAlpha = renderer != null ? renderer.color.a : guiTexture != null ? guiTexture.color.a : 1;
		toAlpha = Number(args, "alpha", fromAlpha);
	}
	static float Turn(float from, float to) { return ((to - from) % 360 + 540) % 360 - 180; }

	void Update()
	{
		if (!enabled) return;
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
		Apply(Ease(ease, backwards ? 1 - t : t));
		if (t < 1) return;
		if (loop == LoopType.none)
		{
			End();
			if (args.ContainsKey("oncomplete"))
				((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
			return;
		}
		elapsed = 0;
		if (loop == LoopType.pingPong) backwards = !backwards;
	}

	void Apply(float e)
	{
		if (kind == "move") transform.position = Vector3.Lerp(fromVector, toVector, e);
		if (kind == "rotate") transform.localEulerAngles = Vector3.Lerp(fromVector, toVector, e);
		if (kind == "rotateBy") transform.localRotation = fromRotation * Quaternion.Euler(Turns(args) * e);
		if (kind != "fade") return;
		float a = fromAlpha + (toAlpha - fromAlpha) * e;
		if (renderer != null) renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, a);
		if (guiTexture != null) guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, a);
	}

	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (type)
		{
			case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeInOutBack:
				t *= 2;
				if (t < 1) return 0.5f * t * t * ((s2 + 1) * t - s2);
				t -= 2; return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
			case EaseType.easeInBounce: return 1 - Bounce(1 - t);
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : Bounce(2 * t - 1) / 2 + 0.5f;
			default: return t;
		}
	}
	static float Bounce(float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
	}
}
