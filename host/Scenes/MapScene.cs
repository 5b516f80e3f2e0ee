using UnityEngine;

/// <summary>
/// The level map, "LevelSelection": what MenuPrincipalManager, MoveObjectByTouch, ChangeLang and
/// DisableEnableSound look up or read, and the buttons wired to their handlers. Popups start closed
/// (scale 0, alpha 0); their NGUI tweeners flip direction when they finish (TweenScaleRepeat,
/// TweenTransparenceRepeat), so each enable plays the other way.
/// </summary>
public static class MapScene
{
	public const int LevelCount = 45;

	public static void Build()
	{
		Container.Build();

		Camera camera = B.MainCamera(null, new Vector3(0, 0, -10));
		camera.orthographic = true;
		camera.orthographicSize = 5;

		GameObject manager = B.Obj("MenuPrincipal");
		B.Add<CustomTracking>(manager);
		B.Add<LoadScenes>(manager)._contentServerURL = HostSettings.ContentUrl;
		MenuPrincipalManager menu = B.Add<MenuPrincipalManager>(manager);

		// The map the finger drags in x, clamped inside MapBounds: x stays within -10..10. It opens at 10,
		// with Level01 on the screen.
		GameObject map = B.Obj("levelMap");
		map.transform.localPosition = new Vector3(10, 0, 0);
		B.Add<BoxCollider>(map).size = new Vector3(40, 10, 1);
		MoveObjectByTouch move = B.Add<MoveObjectByTouch>(map);
		move._SmoothTime = 0.5f;
		move._inertiaSpeed = 0.5f;
		B.Add<BoxCollider>(B.Obj("MapBounds")).size = new Vector3(60, 20, 1);
		for (int id = 1; id <= LevelCount; id++) LevelButton(map, id, menu);

		// Top bar and bottom buttons (moved by hand on narrow screens).
		GameObject cupcakes = B.Obj("Cupackes");
		B.Label("Label", cupcakes, "0");
		GameObject winner = B.Obj("WinnerAngelo");
		// The animated Angelo of the map, made at its place when the map starts.
		B.Add<InstantiateAnim>(winner)._angelo = Resources.Load<GameObject>("Characters/Angelo").transform;
		GameObject buttons = B.Obj("MenuButtons");
		GameObject loto = B.Button("Loto", buttons, "button_loto", menu, "GoToLoto").gameObject;
		// The pulse plays only once there are cupcakes enough for the lottery (MenuPrincipalManager.Update).
		B.Add<ParticleSystem>(B.Obj("lottoPulse", loto)).playOnAwake = false;

		// Level popup: name, objectives' stars, best score and time, the level's leaderboard, Play, and
		// the dark closing area.
		GameObject extra = B.Obj("ExtraScreen");
		B.Label("Label", Popup("LevelName", extra), "");
		GameObject objectives = Popup("ObjetivesOfLevel", extra);
		for (int i = 1; i <= 3; i++) B.Sprite("Star" + i, objectives, "star");
		GameObject score = Popup("Score", extra);
		B.Label("Label", B.Obj("BestScore", score), "0");
		B.Label("Label", B.Obj("BestTime", score), "0");
		B.Button("LeaderBoard", score, "button_leaderboard", menu, "ShowLeaderBoardOfGPG");
		B.Button("Play", score, "button_play", menu, "PlayLevel");
		Limits(extra, menu, "ClosePopUpScreen");

		// Options popup: language, sound, Google Play Games sign-in and sign-out, credits.
		GameObject options = B.Obj("OptionsScreen");
		GameObject optionsBack = Popup("BackgroundExtraScreen", options);
		Limits(options, menu, "PopOutMenu");
		GameObject lang = B.Obj("Lang", optionsBack);
		ChangeLang changeLang = B.Add<ChangeLang>(lang);
		changeLang._lang = B.Label("Label", lang, "English");
		B.Button("ArrowLeft", lang, "arrow_left", changeLang, "LeftLang");
		B.Button("ArrowRight", lang, "arrow_right", changeLang, "RightLang");
		B.Button("Validate", lang, "button_ok", changeLang, "ResetScene");
		GameObject sound = B.Obj("Sound", optionsBack);
		DisableEnableSound soundScript = B.Add<DisableEnableSound>(sound);
		B.Button("ButtonFX", sound, "sound_fx", soundScript, "EnableFXSounds");
		B.Button("ButtonMusic", sound, "sound_music", soundScript, "EnableMusic");
		soundScript._noSound1 = B.Sprite("NoSoundFX", sound, "no_sound");
		soundScript._noSound2 = B.Sprite("NoSoundMusic", sound, "no_sound");
		soundScript._bundleVersion = B.Label("Version", sound, "1.0");
		B.Button("GooglePlay", optionsBack, "button_gpg", menu, "LogINGPG");
		// Signing out is GPGManager's own, on the InformationContainer that lives through the loads.
		B.Button("SignOut", optionsBack, "button_sign_out", Container.Live().GetComponent<GPGManager>(), "SignOut");
		B.Button("Credits", optionsBack, "button_credits", menu, "GoToCredits");

		// Lottery and video offer popup; the dark background closes it.
		GameObject popupLoterie = B.Obj("PopupLoterie");
		B.Sprite("BackgroundPopup", popupLoterie, "popup").alpha = 0;
		B.Label("LabelLoterie", popupLoterie, "").alpha = 0;
		B.Button("ButtonLoterie", popupLoterie, "button_loto", menu, "GoToLotoFree");
		B.Button("BlackBackground", popupLoterie, "black", menu, "ClosePopupVideo");
		B.Button("ButtonVideo", popupLoterie, "button_video", menu, "ShowVideo").transform.localScale = Vector3.one * 0.4f;
		B.Button("ButtonClose", popupLoterie, "button_close", menu, "ClosePopupVideo").transform.localScale = Vector3.one * 0.4f;

		// Download prompt and download error popup, shown by tweening them to scale 1 and alpha 1. Yes
		// closes the prompt before the download, whose failure opens the error popup that Retry closes.
		GameObject panelDL = B.Obj("PanelErrorDownloading");
		B.Hidden(B.Button("Close", panelDL, "button_close", menu, "AskForNewLevelsToBeDownloadedClose"), true);
		UIButton yes = B.Hidden(B.Button("Yes", panelDL, "button_yes", menu, "AskForNewLevelsToBeDownloadedClose"), true);
		B.OnClick(yes, menu, "DownloadLevelsBundle");
		B.Hidden(B.Button("RetryDownloadingPackage", panelDL, "button_retry", menu, "DownloadNewContentClose"), true);
		UISprite backgroundDL = B.Hidden(B.Sprite("Background", panelDL, "popup"), true);
		B.Hidden(B.Label("LabelConnectToInternet", backgroundDL.gameObject, ""), true);
		B.Sprite("DarkScreen", backgroundDL.gameObject, "black").alpha = 0;
		GameObject downloadScreen = B.Obj("DownloadScreen");
		UISprite downloading = B.Hidden(B.Sprite("DownloadingPopUp", downloadScreen, "popup"), true);
		B.Label("Text", downloading.gameObject, "");
		B.Hidden(B.Button("Go", downloadScreen, "button_go", menu, "CloseDownloading"), true);

		GameObject loading = B.Obj("LoadingScreen");
		B.Label("Label", loading, "Loading...");
		B.Label("LoadingTimeLabel", loading, "");

		menu._cupcakesLabelGB = cupcakes;
		menu._winnerAngeloGB = winner;
		menu._lotoGB = loto;
		menu._menuGB = B.Button("Menu", buttons, "button_menu", menu, "PopInMenu").gameObject;
		menu._achievmentGB = B.Button("Achievements", buttons, "button_achievements", menu, "ShowAchievementsrBoardOfGPG").gameObject;
		// Buy records where the offer came from, then asks the store of the InformationContainer that
		// lives through the loads.
		UIButton buy = B.Button("Buy", buttons, "button_buy", menu, "UseBuyButton");
		B.OnClick(buy, Container.Live().GetComponent<Purchaser>(), "BuyTheCompleteGame");
		menu._unlockGB = menu._buttonBuy = buy.gameObject;
		menu._inventoryGB = B.Button("Inventory", buttons, "button_inventory", menu, "GoToInventoryChars").gameObject;
		B.Button("InventoryHats", buttons, "button_hat", menu, "GoToInventoryHats");
		B.Button("InventorySkates", buttons, "button_skate", menu, "GoToInventorySkates");
		B.Button("InventoryTricks", buttons, "button_figure", menu, "GoToInventoryTricks");
		B.Button("LeaderBoard", buttons, "button_leaderboard", menu, "GoToLeaderBoard");
	}

	/// <summary>"Level01".."Level45" on the map: ButtonIdentifier, a child of its own name with the
	/// sprite, the collider and the button that selects the level, and the number label.</summary>
	static void LevelButton(GameObject map, int id, MenuPrincipalManager menu)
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
		B.Add<BoxCollider>(B.Button(name, button, "button_map", menu, "LevelSelected", button).gameObject).size = new Vector3(0.8f, 0.8f, 0.2f);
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

	/// <summary>The dark area around a popup ("Close_ButtonLimits"), a TweenAlpha from 0 to 0.75 and back;
	/// a press on it closes the popup.</summary>
	static void Limits(GameObject parent, MenuPrincipalManager menu, string close)
	{
		UISprite sprite = B.Button("Close_ButtonLimits", parent, "black", menu, close).GetComponent<UISprite>();
		sprite.alpha = 0;
		TweenAlpha tween = B.Add<TweenAlpha>(sprite.gameObject);
		tween.from = 0;
		tween.to = 0.75f;
		tween.duration = 0.25f;
		tween.enabled = false;
		tween.onFinished.Add(new EventDelegate(B.Add<TweenTransparenceRepeat>(sprite.gameObject), "SetTweenFalse"));
	}
}
