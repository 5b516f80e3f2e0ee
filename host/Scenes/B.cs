using UnityEngine;

/// <summary>
/// Small helpers the scene builders share: objects, components, labels and sprites, prefabs.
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

	/// <summary>A prefab: an object outside the scene that fields instantiate.</summary>
	public static GameObject Prefab(string name)
	{
		return EngineHost.MakeAsset(new GameObject(name));
	}
}
