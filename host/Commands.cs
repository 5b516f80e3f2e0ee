using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The typed commands of the host (one a line), run at 30 frames a second. Problems print one
/// "error: ..." line and never stop the host.
/// </summary>
public static class Commands
{
	public const float FrameTime = 1f / 30f;

	/// <summary>Set by "quit"; the host stops reading commands.</summary>
	public static bool QuitRequested;

	public static void Run(string line)
	{
		if (line == null) return;
		string[] a = Words(line);
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		try
		{
			Execute(a);
		}
		catch (CommandError e)
		{
			Console.WriteLine("error: " + e.Message);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + line.Trim() + ": " + e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>The line's words; a path with spaces is written in double quotes ("UI Root/Tuto").</summary>
	static string[] Words(string line)
	{
		List<string> words = new List<string>();
		foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|\\S+"))
		{
			words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Value);
		}
		return words.ToArray();
	}

	static void Execute(string[] a)
	{
		switch (a[0].ToLowerInvariant())
		{
			case "wait":
				Need(a, 2);
				EngineHost.Run(F(a[1]));
				break;
			case "touch":
				Need(a, 4);
				EngineHost.Touch(F(a[1]), F(a[2]), Phase(a[3]));
				Frame();
				break;
			case "mouse":
				Need(a, 4);
				if (a[3] != "down" && a[3] != "up") throw new CommandError("mouse: expected down or up, got '" + a[3] + "'");
				EngineHost.Mouse(F(a[1]), F(a[2]), a[3] == "down");
				Frame();
				break;
			case "tap":
				Need(a, 2);
				Tap(a[1]);
				break;
			case "key":
				Need(a, 2);
				KeyCode key;
				if (!Enum.TryParse(a[1], true, out key)) throw new CommandError("unknown key '" + a[1] + "'");
				EngineHost.Key(key);
				Frame();
				break;
			case "click":
				Need(a, 2);
				Click(a[1]);
				break;
			case "show":
				Need(a, 2);
				Show(a[1]);
				break;
			case "screen":
				Need(a, 3);
				EngineHost.SetScreen(I(a[1]), I(a[2]));
				break;
			case "seed":
				Need(a, 2);
				UnityEngine.Random.InitState(I(a[1]));
				break;
			case "quit":
				QuitRequested = true;
				EngineHost.Quit();
				break;
			default:
				throw new CommandError("unknown command '" + a[0] + "' (wait, touch, mouse, tap, key, click, show, screen, seed, quit)");
		}
	}

	/// <summary>Mouse down and up at the screen point where the camera shows the object; refused when that
	/// point is off the screen.</summary>
	static void Tap(string path)
	{
		GameObject go = Find(path, false);
		Vector3 world = go.transform.position;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null && box.enabled) world = box.bounds.center;
		// The game turns screen points into rays with the main camera, so the tap uses it too.
		Camera cam = Camera.main;
		if (cam == null) throw new CommandError("tap " + path + ": no main camera in the scene");
		Vector3 p = cam.WorldToScreenPoint(world);
		if (p.z <= 0f || p.x < 0f || p.x > Screen.width || p.y < 0f || p.y > Screen.height)
			throw new CommandError("tap " + path + ": off the screen at " + Round(p.x) + "," + Round(p.y));
		EngineHost.Mouse(p.x, p.y, true);
		Frame();
		EngineHost.Mouse(p.x, p.y, false);
		Frame();
	}

	/// <summary>Presses the NGUI button at PATH: runs its onClick, as NGUI does for a click on it.</summary>
	static void Click(string path)
	{
		GameObject go = Find(path, false);
		UIButton button = go.GetComponent<UIButton>();
		if (button == null) throw new CommandError("click " + path + ": no button there");
		// NGUI sends no click to a switched-off button.
		if (!button.isEnabled) throw new CommandError("click " + path + ": the button is disabled");
		// Nor to a widget that shows nothing, and a finger can't hit a collider shrunk to nothing.
		Vector3 scale = go.transform.lossyScale;
		if (FinalAlpha(go.transform) == 0f || scale.x == 0f || scale.y == 0f)
			throw new CommandError("click " + path + ": the button shows nothing");
		EventDelegate.Execute(button.onClick);
		Frame();
	}

	/// <summary>A widget's alpha with its parents' widgets' alphas, as NGUI computes it.</summary>
	static float FinalAlpha(Transform t)
	{
		float alpha = 1f;
		for (; t != null; t = t.parent)
		{
			UIWidget widget = t.GetComponent<UIWidget>();
			if (widget != null) alpha *= widget.alpha;
		}
		return alpha;
	}

	/// <summary>Prints a line for each object at PATH: "PATH: text '...' | sprite '...' pos=(x, y, z)" (label
	/// and sprite when there is one; the world position), then where the object has them: rot=(x, y, z)
	/// (world Euler angles, when turned), scale=S (when not 1; popups open and close by scale), alpha=A (a
	/// widget's, under 1), audio('clip' playing|stopped volume=V played=a,b) for each audio source,
	/// particles=playing|stopped, animator='last trigger', and last active=true|false.</summary>
	static void Show(string path)
	{
		List<GameObject> found = EngineHost.FindPaths(path, true);
		if (found.Count == 0) throw new CommandError("no object at '" + path + "'");
		foreach (GameObject go in found) Console.WriteLine(path + ": " + Describe(go));
	}

	static string Describe(GameObject go)
	{
		List<string> parts = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) parts.Add("text '" + label.text + "'");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) parts.Add("sprite '" + sprite.spriteName + "'");
		Transform t = go.transform;
		string line = string.Join(" | ", parts) + (parts.Count > 0 ? " " : "") + "pos=" + V(t.position) + " ";
		if (Quaternion.Angle(Quaternion.identity, t.rotation) > 0.01f) line += "rot=" + V(t.eulerAngles) + " ";
		if (t.localScale != Vector3.one) line += "scale=" + Round(t.localScale.x) + " ";
		UIWidget widget = go.GetComponent<UIWidget>();
		if (widget != null && widget.alpha < 1f) line += "alpha=" + Round(widget.alpha) + " ";
		foreach (AudioSource source in go.GetComponents<AudioSource>())
		{
			List<string> played = source.played.ConvertAll(c => c.name);
			line += "audio(" + (source.clip != null ? "'" + source.clip.name + "'" : "none") + (source.isPlaying ? " playing" : " stopped")
				+ " volume=" + Round(source.volume) + " played=" + string.Join(",", played) + ") ";
		}
		ParticleSystem particles = go.GetComponent<ParticleSystem>();
		if (particles != null) line += "particles=" + (particles.isPlaying ? "playing" : "stopped") + " ";
		Animator animator = go.GetComponent<Animator>();
		if (animator != null && animator.lastTrigger != null) line += "animator='" + animator.lastTrigger + "' ";
		return line + "active=" + (go.activeInHierarchy ? "true" : "false");
	}

	static string V(Vector3 v)
	{
		return "(" + Round(v.x) + ", " + Round(v.y) + ", " + Round(v.z) + ")";
	}

	/// <summary>Two decimals at most, no "-0".</summary>
	static string Round(float f)
	{
		return ((float)Math.Round(f, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);
	}

	static GameObject Find(string path, bool includeInactive)
	{
		GameObject go = EngineHost.FindPath(path, includeInactive);
		if (go == null) throw new CommandError("no " + (includeInactive ? "" : "active ") + "object at '" + path + "'");
		return go;
	}

	static void Frame()
	{
		EngineHost.Step(FrameTime);
	}

	static TouchPhase Phase(string s)
	{
		switch (s)
		{
			case "began": return TouchPhase.Began;
			case "moved": return TouchPhase.Moved;
			case "ended": return TouchPhase.Ended;
		}
		throw new CommandError("touch: expected began, moved or ended, got '" + s + "'");
	}

	static void Need(string[] a, int count)
	{
		if (a.Length < count) throw new CommandError(a[0] + ": missing argument(s)");
	}

	static float F(string s)
	{
		float f;
		if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) throw new CommandError("not a number: '" + s + "'");
		return f;
	}

	static int I(string s)
	{
		int i;
		if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) throw new CommandError("not a whole number: '" + s + "'");
		return i;
	}

	class CommandError : Exception
	{
		public CommandError(string message) : base(message) { }
	}
}
