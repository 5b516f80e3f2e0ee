using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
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
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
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
				Need(a, 3);
				Click(a[1], a[2], a.Length > 3 ? a[3] : null);
				break;
			case "show":
				Need(a, 2);
				Show(a[1]);
				break;
			case "load":
				Need(a, 2);
				EngineHost.LoadScene(a[1]);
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
			case "exit":
				QuitRequested = true;
				break;
			default:
				throw new CommandError("unknown command '" + a[0] + "' (wait, touch, mouse, tap, key, click, show, load, screen, seed, quit)");
		}
	}

	/// <summary>Mouse down and up at the screen point where the camera shows the object.</summary>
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
		EngineHost.Mouse(p.x, p.y, true);
		Frame();
		EngineHost.Mouse(p.x, p.y, false);
		Frame();
	}

	/// <summary>What an NGUI button's onClick does: METHOD on each script of PATH that has it.</summary>
	static void Click(string path, string method, string argPath)
	{
		GameObject go = Find(path, false);
		// NGUI sends no click to a switched-off button.
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled) throw new CommandError("click " + path + ": the button is disabled");
		int called = 0;
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = FindMethod(script.GetType(), method, argPath != null ? 1 : 0);
			if (m == null) continue;
			object[] args = argPath == null ? null : new object[] { Argument(argPath, m.GetParameters()[0].ParameterType) };
			m.Invoke(script, args);
			called++;
		}
		if (called == 0) throw new CommandError("click " + path + ": no script there has " + method + (argPath != null ? "(1 argument)" : "()"));
		Frame();
	}

	static MethodInfo FindMethod(Type type, string name, int parameters)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == name && m.GetParameters().Length == parameters) return m;
			}
		}
		return null;
	}

	/// <summary>An object for a GameObject or component parameter, else the text as a value.</summary>
	static object Argument(string arg, Type type)
	{
		if (type == typeof(GameObject)) return Find(arg, true);
		if (typeof(Component).IsAssignableFrom(type))
		{
			Component c = Find(arg, true).GetComponent(type);
			if (c == null) throw new CommandError(arg + " has no " + type.Name);
			return c;
		}
		if (type.IsEnum) return Enum.Parse(type, arg, true);
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>Prints "PATH: text '...' | sprite '...' [scale=S] active=true|false" (label, sprite
	/// and scale only when there is one; popups open and close by scale).</summary>
	static void Show(string path)
	{
		GameObject go = Find(path, true);
		List<string> parts = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) parts.Add("text '" + label.text + "'");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) parts.Add("sprite '" + sprite.spriteName + "'");
		string line = path + ": " + string.Join(" | ", parts) + (parts.Count > 0 ? " " : "");
		Vector3 scale = go.transform.localScale;
		if (scale != Vector3.one) line += "scale=" + scale.x.ToString("0.###", CultureInfo.InvariantCulture) + " ";
		Console.WriteLine(line + "active=" + (go.activeInHierarchy ? "true" : "false"));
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
