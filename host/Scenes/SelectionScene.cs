using UnityEngine;

/// <summary>
/// The inventory ("Selection"): UIChangeMenu with its tab buttons and Home, and one panel per tab
/// holding its carousel script. Each panel is a UIScrollView with the containers its carousel fills
/// (models, names, padlocks, selection markers), laid out by UIGrid one slot (450) apart; a drag that
/// starts on a model or a padlock scrolls the panel. The tab buttons' clicks go to UIChangeMenu (object
/// "SelectionMenu"): ChooseChars, ChooseHats, ChooseSkates, ChooseTricks; Home's to its
/// MenusFunction.GoToLevelSelection.
/// </summary>
public static class SelectionScene
{
	public static void Build()
	{
		Container.Build();

		GameObject root = B.Obj("UI Root");

		// An orthographic camera one unit a pixel, looking at the UI from the front.
		Camera camera = B.MainCamera(root, new Vector3(0f, 0f, -1000f));
		camera.orthographic = true;
		camera.orthographicSize = 360f;

		// First, so its Awake (Lang.Init) runs before the carousels' Awake.
		GameObject menu = B.Obj("SelectionMenu", root);
		UIChangeMenu changeMenu = B.Add<UIChangeMenu>(menu);
		B.Add<CustomTracking>(menu);

		// The collider names the carousels' taps ignore: the tab buttons and Home.
		GameObject buttons = B.Obj("PannelButtons", root);
		buttons.transform.localPosition = new Vector3(-400f, -300f, 0f);
		string[] tabs = { "Character", "button_character", "ChooseChars", "Hats", "button_hat", "ChooseHats",
			"Skates", "button_skate", "ChooseSkates", "Tricks", "button_figure", "ChooseTricks" };
		for (int i = 0; i < tabs.Length; i += 3)
		{
			UIButton tab = Button(tabs[i], buttons, tabs[i + 1], changeMenu, tabs[i + 2]);
			tab.transform.localPosition = new Vector3(i / 3 * 120f, 0f, 0f);
		}
		UIButton home = Button("Home", root, "button_home", B.Add<MenusFunction>(root), "GoToLevelSelection");
		home.transform.localPosition = new Vector3(500f, -300f, 0f);

		// The characters' and tricks' carousels place their containers at x 715, the hats' and boards' at
		// 119 and 120: each panel stands so that its first slot opens at about x -285.
		Panel<InstantiateCarousselChars>("PanelChars", root, "CharactersContainer", -1000f);
		Panel<InstantiateCarousselHats>("PanelHats", root, "HatsContainer", -404f);
		Panel<InstantiateCarousselSkates>("PanelSkates", root, "SkatesContainer", -405f);
		GameObject tricks = Panel<InstantiateCarousselTricks>("PanelTricks", root, "TricksContainer", -1000f);
		Grid("TricksContainerSkates", tricks);
	}

	/// <summary>
	/// A tab's panel: its carousel script (with the sound source and tracking it uses), the scroll
	/// area it widens, the containers and the prefabs it instantiates. The panel stands at x, so that its
	/// first slots are on screen once the carousel places its containers.
	/// </summary>
	static GameObject Panel<T>(string name, GameObject root, string container, float x) where T : MonoBehaviour
	{
		GameObject panel = B.Obj(name, root);
		panel.transform.localPosition = new Vector3(x, 200f, 0f);
		UIScrollView scroll = B.Add<UIScrollView>(panel);
		B.Add<CustomTracking>(panel);
		B.Sprite("ScrollContainer", panel, "scroll_background").width = 100;
		Grid(container, panel);

		T carousel = B.Add<T>(panel);
		Set(carousel, "_source", B.Add<AudioSource>(panel));
		Set(carousel, "_namesUIContainer", Grid("NamesContainer", panel));
		Set(carousel, "_selectionUIContainer", Grid("SelectionContainer", panel));
		Set(carousel, "_cadenasContainer", Grid("CadenasContainer", panel));
		Set(carousel, "_decalageParticleSystem", new Vector3(0f, 0f, -50f));
		Set(carousel, "_sonSelection", B.Clip("selection"));
		Set(carousel, "_sonSelectionLock", B.Clip("selection_locked"));
		Set(carousel, "_greyMaterial", new Material { name = "Grey", color = Color.gray });

		// The name shown above a model.
		GameObject label = B.Prefab("Label_Names");
		B.Add<UILabel>(label);
		Set(carousel, "_UILabelPrefab", label);

		// The marker under the chosen model: hidden until the carousel shows it.
		GameObject marker = B.Prefab("Sprite");
		B.Add<UISprite>(marker).alpha = 0f;
		Set(carousel, "_UISpritePrefab", marker);

		// The padlock over a locked model: hidden and not clickable until the carousel locks it; a drag
		// on it scrolls the panel, as on the model behind it.
		GameObject padlock = B.Prefab("Cadenas");
		padlock.AddComponent<UISprite>().spriteName = "cadenas";
		padlock.GetComponent<UISprite>().alpha = 0f;
		B.Add<UIButton>(padlock);
		BoxCollider box = B.Add<BoxCollider>(padlock);
		box.size = new Vector3(200f, 200f, 10f);
		box.enabled = false;
		B.Add<UIDragScrollView>(padlock).scrollView = scroll;
		Set(carousel, "_cadenasPrefab", padlock);

		// The sparks on a new pick.
		GameObject sparks = B.Prefab("PlayerSelected");
		Set(carousel, "_playerSelected", B.Add<ParticleSystem>(sparks));
		return panel;
	}

	static GameObject Grid(string name, GameObject parent)
	{
		GameObject go = B.Obj(name, parent);
		B.Add<UIGrid>(go).cellWidth = 450f;
		return go;
	}

	/// <summary>A button that a tap on the screen presses too (the carousels' taps skip these names).</summary>
	static UIButton Button(string name, GameObject parent, string sprite, MonoBehaviour target, string method)
	{
		UIButton button = B.Button(name, parent, sprite, target, method);
		B.Add<BoxCollider>(button.gameObject);
		return button;
	}

	// The four carousels share their field names but no base class: fill them by name, as the inspector does.
	static void Set(MonoBehaviour script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}
}
