using UnityEngine;

/// <summary>
/// Small helpers the scene builders share: objects, components, labels and sprites, buttons wired as
/// in the inspector, hidden widgets, silent clips, prefabs.
/// </summary>
public static class B
{
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, GameObject parent, string sprite)
	{
		UISprite uiSprite = Obj(name, parent).AddComponent<UISprite>();
		uiSprite.spriteName = sprite;
		return uiSprite;
	}

	/// <summary>The "Main Camera", tagged MainCamera, at that place (under parent, if any).</summary>
	public static Camera MainCamera(GameObject parent, Vector3 position)
	{
		GameObject cam = Obj("Main Camera", parent);
		cam.tag = "MainCamera";
		cam.transform.localPosition = position;
		return Add<Camera>(cam);
	}

	/// <summary>An NGUI button: its sprite and its UIButton, whose onClick calls method on target (with
	/// argument, for a handler that takes one). A button that a tap on the screen reaches gets its
	/// collider where it is built.</summary>
	public static UIButton Button(string name, GameObject parent, string sprite, MonoBehaviour target, string method, Object argument = null)
	{
		UISprite uiSprite = Sprite(name, parent, sprite);
		return OnClick(Add<UIButton>(uiSprite.gameObject), target, method, argument);
	}

	/// <summary>Adds a callback to the button's onClick, as the inspector does.</summary>
	public static UIButton OnClick(UIButton button, MonoBehaviour target, string method, Object argument = null)
	{
		button.onClick.Add(argument != null ? new EventDelegate(target, method, argument) : new EventDelegate(target, method));
		return button;
	}

	/// <summary>Transparent (and, shrunk, at scale 0) until a script shows it.</summary>
	public static T Hidden<T>(T component, bool shrunk = false) where T : Component
	{
		if (shrunk) component.transform.localScale = Vector3.zero;
		UIWidget widget = component.GetComponent<UIWidget>();
		if (widget != null) widget.alpha = 0f;
		return component;
	}

	/// <summary>A silent clip, named for the tests.</summary>
	public static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 4410, 1, 44100, false);
	}

	/// <summary>A prefab: an object outside the scene that fields instantiate.</summary>
	public static GameObject Prefab(string name)
	{
		return EngineHost.MakeAsset(new GameObject(name));
	}
}
