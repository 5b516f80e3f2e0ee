using UnityEngine;

/// <summary>
/// The level map, "LevelSelection": what MenuPrincipalManager, MoveObjectByTouch, ChangeLang and
/// DisableEnableSound look up or read. Popups start closed (scale 0, alpha 0); their NGUI tweeners
/// flip direction when they finish (TweenScaleRepeat, TweenTransparenceRepeat), so each enable
/// plays the other way.
/// </summary>
public static class MapScene
{
	public const int LevelCount = 45;

	public static void Build()
	{
		Container.Build();

		GameObject cam = B.Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Camera camera = B.Add<Camera>(cam);
		camera.orthographic = true;
		camera.orthographicSize = 5;

		// The map the finger drags in x, clamped inside MapBounds: x stays within -10..10.
		GameObject map = B.Obj("levelMap");
		B.Add<BoxCollider>(map).size = new Vector3(40, 10, 1);
		MoveObjectByTouch move = B.Add<MoveObjectByTouch>(map);
		move._SmoothTime = 0.5f;
		move._inertiaSpeed = 0.5f;
		B.Add<BoxCollider>(B.Obj("MapBounds")).size = new Vector3(60, 20, 1);
		for (int id = 1; id <= LevelCount; id++) LevelButton(map, id);

		GameObject manager = B.Obj("MenuPrincipal");
		B.Add<CustomTracking>(manager);
		B.Add<LoadScenes>(manager)._contentServerURL = HostSettings.ContentUrl;

		// Top bar and bottom buttons (moved by hand on narrow screens).
		GameObject cupcakes = B.Obj("Cupackes");
		B.Label("Label", cupcakes, "0");
		GameObject winner = B.Obj("WinnerAngelo");
		// The animated Angelo of the map, made at its place when the map starts.
		B.Add<InstantiateAnim>(winner)._angelo = Resources.Load<GameObject>("Characters/Angelo").transform;
		GameObject buttons = B.Obj("MenuButtons");
		GameObject loto = B.Sprite("Loto", buttons, "button_loto").gameObject;
		// The pulse plays only once there are cupcakes enough for the lottery (MenuPrincipalManager.Update).
		B.Add<ParticleSystem>(B.Obj("lottoPulse", loto)).playOnAwake = false;

		// Level popup: name, objectives' stars, best score and time, and the dark closing area.
		GameObject extra = B.Obj("ExtraScreen");
		B.Label("Label", Popup("LevelName", extra), "");
		GameObject objectives = Popup("ObjetivesOfLevel", extra);
		for (int i = 1; i <= 3; i++) B.Sprite("Star" + i, objectives, "star");
		GameObject score = Popup("Score", extra);
		B.Label("Label", B.Obj("BestScore", score), "0");
		B.Label("Label", B.Obj("BestTime", score), "0");
		Limits(extra);

		// Options popup: language and sound.
		GameObject options = B.Obj("OptionsScreen");
		GameObject optionsBack = Popup("BackgroundExtraScreen", options);
		Limits(options);
		GameObject lang = B.Obj("Lang", optionsBack);
		B.Add<ChangeLang>(lang)._lang = B.Label("Label", lang, "English");
		GameObject sound = B.Obj("Sound", optionsBack);
		DisableEnableSound soundScript = B.Add<DisableEnableSound>(sound);
		soundScript._noSound1 = B.Sprite("NoSoundFX", sound, "no_sound");
		soundScript._noSound2 = B.Sprite("NoSoundMusic", sound, "no_sound");
		soundScript._bundleVersion = B.Label("Version", sound, "1.0");

		// Lottery and video offer popup.
		GameObject popupLoterie = B.Obj("PopupLoterie");
		B.Sprite("BackgroundPopup", popupLoterie, "popup").alpha = 0;
		B.Label("LabelLoterie", popupLoterie, "").alpha = 0;
		B.Sprite("ButtonLoterie", popupLoterie, "button_loto");
		B.Add<UIButton>(B.Sprite("BlackBackground", popupLoterie, "black").gameObject);
		B.Sprite("ButtonVideo", popupLoterie, "button_video").transform.localScale = Vector3.one * 0.4f;
		B.Sprite("ButtonClose", popupLoterie, "button_close").transform.localScale = Vector3.one * 0.4f;

		// Download prompt and download error popup, shown by tweening them to scale 1 and alpha 1.
		GameObject panelDL = B.Obj("PanelErrorDownloading");
		Hidden(B.Add<UIButton>(B.Sprite("Close", panelDL, "button_close").gameObject));
		Hidden(B.Add<UIButton>(B.Sprite("Yes", panelDL, "button_yes").gameObject));
		Hidden(B.Add<UIButton>(B.Sprite("RetryDownloadingPackage", panelDL, "button_retry").gameObject));
		UISprite backgroundDL = Hidden(B.Sprite("Background", panelDL, "popup"));
		Hidden(B.Label("LabelConnectToInternet", backgroundDL.gameObject, ""));
		B.Sprite("DarkScreen", backgroundDL.gameObject, "black").alpha = 0;
		GameObject downloadScreen = B.Obj("DownloadScreen");
		UISprite downloading = Hidden(B.Sprite("DownloadingPopUp", downloadScreen, "popup"));
		B.Label("Text", downloading.gameObject, "");
		Hidden(B.Add<UIButton>(B.Sprite("Go", downloadScreen, "button_go").gameObject));

		GameObject loading = B.Obj("LoadingScreen");
		B.Label("Label", loading, "Loading...");
		B.Label("LoadingTimeLabel", loading, "");

		MenuPrincipalManager menu = B.Add<MenuPrincipalManager>(manager);
		menu._cupcakesLabelGB = cupcakes;
		menu._winnerAngeloGB = winner;
		menu._lotoGB = loto;
		menu._menuGB = B.Sprite("Menu", buttons, "button_menu").gameObject;
		menu._achievmentGB = B.Sprite("Achievements", buttons, "button_achievements").gameObject;
		menu._unlockGB = menu._buttonBuy = B.Sprite("Buy", buttons, "button_buy").gameObject;
		menu._inventoryGB = B.Sprite("Inventory", buttons, "button_inventory").gameObject;
	}

	/// <summary>"Level01".."Level45" on the map: ButtonIdentifier, a child of its own name with the
	/// sprite and the button, and the number label.</summary>
	static void LevelButton(GameObject map, int id)
	{
		string name = "Level" + id.ToString("00");
		GameObject button = B.Obj(name, map);
		button.tag = "LevelButton";
		button.transform.localPosition = new Vector3(-18.7f + (id - 1) * 0.85f, (id - 1) % 2 == 0 ? 1 : -1, -1);
		ButtonIdentifier ident = B.Add<ButtonIdentifier>(button);
		ident._levelID = "M" + ((id - 1) / 15 + 1) + "N" + ((id - 1) % 15 + 1);
		ident._buttonLevelID = id;
		ident._levelName = "Level " + id;
		ident._leaderboardID = "LEADERBOARD_ID_" + ident._levelID;
		B.Add<UIButton>(B.Sprite(name, button, "button_map").gameObject);
		B.Label("Label", button, "" + id);
	}

	/// <summary>A popup part that a TweenScale opens from 0 to 1, then closes on the next enable.</summary>
	static GameObject Popup(string name, GameObject parent)
	{
		GameObject go = B.Obj(name, parent);
		go.transform.localScale = Vector3.zero;
		TweenScale tween = B.Add<TweenScale>(go);
		tween.from = Vector3.zero;
		tween.to = Vector3.one;
		tween.duration = 0.25f;
		tween.enabled = false;
		tween.onFinished.Add(new EventDelegate(B.Add<TweenScaleRepeat>(go), "SetTweenFalse"));
		return go;
	}

	/// <summary>The dark area around a popup ("Close_ButtonLimits"), a TweenAlpha from 0 to 0.75 and back.</summary>
	static void Limits(GameObject parent)
	{
		UISprite sprite = B.Sprite("Close_ButtonLimits", parent, "black");
		sprite.alpha = 0;
		B.Add<UIButton>(sprite.gameObject);
		TweenAlpha tween = B.Add<TweenAlpha>(sprite.gameObject);
		tween.from = 0;
		tween.to = 0.75f;
		tween.duration = 0.25f;
		tween.enabled = false;
		tween.onFinished.Add(new EventDelegate(B.Add<TweenTransparenceRepeat>(sprite.gameObject), "SetTweenFalse"));
	}

	static T Hidden<T>(T component) where T : Component
	{
		component.transform.localScale = Vector3.zero;
		UIWidget widget = component.GetComponent<UIWidget>();
		if (widget != null) widget.alpha = 0;
		return component;
	}
}
