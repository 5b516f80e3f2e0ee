using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A level scene ("M1N1".."M3N15"): R first (its Start starts the level before any other script
/// runs), the player, a short track along +x, three objectives, the HUD under "UI Root" with the
/// tutorial of M1N1..M1N3, and the end screen. Track, from the player at x 0 on the ground (y 0):
/// cupcakes at x 3..5, a rail at x 8..12 (top 1, above the rolling player), the items from x 15,
/// the crash obstacle at x 22..23 (0.6 high) with the gap trigger above it, the end at x 32.
/// </summary>
public static class LevelScene
{
	/// <summary>Objectives with their own text in Lang: key, then G (the rail), J (the gap) or
	/// I (items of that type and count).</summary>
	const string Specials = "M1N03obj1:G M1N07obj1:J M1N10obj2:G M1N11obj2:J M1N13obj1:IPiles2 M1N14obj3:J "
		+ "M1N15obj1:J M2N01obj1:ICasques5 M2N02obj1:J M2N03obj1:G M2N04obj1:ICasques6 M2N05obj1:J M3N01obj2:G "
		+ "M3N02obj1:G M3N04obj2:IClefs5 M3N04obj3:G M3N06obj1:IPieces3 M3N07obj1:IPieces10 M3N08obj1:IPieces5 M3N09obj1:J";

	public static void Build(string name)
	{
		Container.Build();
		int number = int.Parse(name.Substring(3));
		R r = B.Add<R>(B.Obj("R"));
		r.main = B.Add<Main>(B.Obj("Main"));

		GameObject cam = B.MainCamera(null, new Vector3(0, 2, -10)).gameObject;
		B.Add<CameraBehavior>(cam);
		B.Add<FPSDisplayAndOptions>(cam);
		B.Add<DebugTouchScreen>(cam);

		// The player: one collider tagged "Character" with its body (on the Ignore Raycast layer, so
		// its own ground ray passes it), its sounds (clips named as the fields) and the rigs its
		// animator finds.
		GameObject player = B.Obj("Player");
		player.tag = "Character";
		player.layer = 2;
		BoxCollider body = B.Add<BoxCollider>(player);
		body.center = new Vector3(0, 0.4f, 0);
		body.size = new Vector3(0.6f, 0.8f, 0.6f);
		B.Add<Rigidbody>(player);
		SoundManagerInGame sound = r._soundManager = B.Add<SoundManagerInGame>(player);
		sound._source = B.Add<AudioSource>(player);
		sound._sourceGrind = B.Add<AudioSource>(player);
		sound._sourceUpdateScore = B.Add<AudioSource>(player);
		sound._sourceGroundRolling = B.Add<AudioSource>(player);
		foreach (FieldInfo f in typeof(SoundManagerInGame).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, AudioClip.Create(f.Name, 44100, 1, 44100, false));
		B.Add<AnimationControllerPlayer>(player);
		B.Add<ColliderGrind>(player);
		B.Add<TouchScreenFunctions>(player);
		r.player = B.Add<Player>(player);
		B.Add<Animator>(B.Obj("Angelo_rig", player));
		B.Add<Animator>(B.Obj("skate", player));

		// The track.
		Box("Ground", -5, 40, -1, 0, false);
		GameObject fx = B.Prefab("CupcakeFX");
		GameObject collectFX = B.Prefab("CollectCupcakesFX");
		B.Add<CupcakesSounds>(collectFX);
		for (int i = 0; i < 3; i++)
		{
			Cupcake cupcake = B.Add<Cupcake>(Box("Cupcake", 2.75f + i, 3.25f + i, 0.2f, 0.7f, true));
			cupcake.destroyFX = fx;
			cupcake._collectCupcakesFX = collectFX;
		}
		Collider rail = Box("Rail", 8, 12, 0.9f, 1, true).GetComponent<Collider>();
		rail.tag = "Rail";
		Collider gap = Box("Gap", 22, 23, 1, 4, true).GetComponent<Collider>();
		B.Add<TriggerGap>(gap.gameObject);
		GameObject obstacle = Box("Obstacle", 22, 23, 0, 0.6f, true);
		B.Add<CrashTrigger>(obstacle);
		GameObject end = Box("EndLevel", 32, 33, 0, 5, true);
		B.Add<EndLevel>(end);
		B.Add<ShowBoxColliderBounds>(cam)._boxesToDebug.AddRange(new Transform[] { rail.transform, gap.transform, obstacle.transform, end.transform });

		// Objectives: cupcakes, then by level a landing, grind, combo or score goal, then the time;
		// a goal with its own text takes its slot.
		r.objManager = B.Add<ObjectiveManager>(B.Obj("ObjectiveManager"));
		string prefix = name.Substring(0, 3) + number.ToString("00");
		List<Collider> items = new List<Collider>();
		for (int slot = 1; slot <= 3; slot++)
		{
			GameObject obj = B.Obj("Obj" + slot, r.objManager.gameObject);
			string key = prefix + "obj" + slot;
			int at = Specials.IndexOf(key + ":");
			string kind = at < 0 ? "" : Specials.Substring(at + key.Length + 1).Split(' ')[0];
			if (kind == "G")
			{
				ObjGrindSpecial o = B.Add<ObjGrindSpecial>(obj);
				o.specialDesc = key;
				o.rails = new List<Collider> { rail };
			}
			else if (kind == "J")
			{
				ObjJumpGap o = B.Add<ObjJumpGap>(obj);
				o.specialDesc = key;
				o.items = new List<Collider> { gap };
			}
			else if (kind.StartsWith("I"))
			{
				ObjGetXItem o = B.Add<ObjGetXItem>(obj);
				o.specialDesc = key;
				o._itemType = kind.TrimEnd("0123456789".ToCharArray()).Substring(1);
				for (int i = int.Parse(kind.Substring(o._itemType.Length + 1)); i > 0; i--) items.Add(Item(15 + items.Count * 0.6f));
				o.items = new List<Collider>(items);
			}
			else if (slot == 1) B.Add<ObjGetXCupcake>(obj).cupcakeAmount = 3;
			else if (slot == 3) B.Add<ObjFinishUnderXTime>(obj).time = 60;
			else if (number % 4 == 1) B.Add<ObjDoXPlaquage>(obj).nbPlaquage = 1;
			else if (number % 4 == 2) B.Add<ObjDoXGrind>(obj).nbGrind = 1;
			else if (number % 4 == 3) B.Add<ObjGetXCombo>(obj).comboAmount = 2;
			else B.Add<ObjGetXScore>(obj).scoreAmount = 100;
		}
		if (items.Count == 0) Item(15);

		// The HUD: labels, buttons, particles, the objectives' panels and the collect counter.
		GameObject ui = B.Obj("UI Root");
		MenuManager menu = r.menu = B.Add<MenuManager>(ui);
		B.Obj("Camera", ui);
		B.Label("TricksLabel", ui, "");
		B.Label("MusicLabel", ui, "");
		GameObject hud = B.Obj("HUD", ui);
		menu.labelPlaquage = B.Label("LabelPlaquage", hud, "");
		menu.labelScore = B.Label("LabelScore", hud, "");
		menu.labelMult = B.Label("LabelMult", hud, "");
		menu.labelFinalScore = B.Label("LabelFinalScore", hud, "");
		menu.labelTotalScore = B.Label("LabelTotalScore", hud, "0");
		menu.labelCupcake = B.Label("LabelCupcake", hud, "0");
		menu.labelTimerLevel = B.Label("LabelTimer", hud, "");
		menu.labelCombo = B.Label("LabelCombo", hud, "");
		menu.labelComboTxt = B.Label("LabelComboTxt", hud, "combo");
		menu._labelCupackeGB = menu.labelCupcake.gameObject;
		menu._labelTotalScoreGB = menu.labelTotalScore.gameObject;
		r._cupcakesTweenScale = B.Add<TweenScale>(menu._labelCupackeGB);
		r._cupcakesTweenScale.enabled = false;
		r._cupcakesparticles = B.Obj("CupcakesParticles", hud);
		// The touches on each half of the screen do the same (TouchScreenFunctions); a press on Jump is a
		// short jump.
		menu._pushButtonGB = B.Button("Push", hud, "button_push", menu, "PushPressDown").gameObject;
		UIButton jump = B.Button("Jump", hud, "button_jump", menu, "JumpKeyPress");
		menu._jumpButtonGB = B.OnClick(jump, menu, "JumpKeyRel").gameObject;
		menu._pauseButtonGB = B.Sprite("Pause", hud, "button_pause").gameObject;
		menu._flashParticles = B.Add<ParticleSystem>(B.Obj("FlashParticles", ui));
		menu._particleComboGood = B.Add<ParticleSystem>(B.Obj("ParticleComboGood", ui));
		menu._particleComboPerfect = B.Add<ParticleSystem>(B.Obj("ParticleComboPerfect", ui));
		menu._particleCombo = B.Add<ParticleSystem>(B.Obj("ParticleCombo", ui));
		menu._particlePrefabFlash = B.Prefab("Flash");
		menu._particlePrefabComboGood = B.Prefab("ComboGood");
		menu._particlePrefabComboPerfect = B.Prefab("ComboPerfect");
		menu._particlePrefabCombo = B.Prefab("Combo");
		menu._passableFont = B.Add<UIFont>(B.Prefab("FontPassable"));
		menu._bienFont = B.Add<UIFont>(B.Prefab("FontBien"));
		menu._parfaitFont = B.Add<UIFont>(B.Prefab("FontParfait"));
		menu.miniPanelObj = B.Obj("MiniPanelObj", ui);
		B.Sprite("Background", menu.miniPanelObj, "mini_panel");
		B.Label("Label", menu.miniPanelObj, "");
		menu._collectableObjectifPanel = B.Obj("CollectableObjectif", ui);
		menu._assetToCollect = B.Obj("AssetToCollect", menu._collectableObjectifPanel);
		menu._objCount = B.Label("ObjCount", menu._collectableObjectifPanel, "0").gameObject;
		menu._objCountTotal = B.Label("ObjCountTotal", menu._collectableObjectifPanel, "").gameObject;

		GameObject objHUD = B.Obj("ObjHUD", ui);
		B.Sprite("Background", objHUD, "background");
		B.Button("StartGame", objHUD, "button_play", menu, "HideObjectivesOnButtonPress");
		UIObjective[] panels = new UIObjective[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject panel = B.Obj("Obj" + (i + 1), objHUD);
			panels[i] = B.Add<UIObjective>(panel);
			panels[i].labelObjective = B.Label("Label", panel, "");
			panels[i].backObjective = B.Sprite("Back", panel, "objective_back");
			panels[i].checkYes = B.Sprite("CheckYes", panel, "check_yes");
			panels[i].checkNo = B.Sprite("CheckNo", panel, "check_no");
			B.Sprite("BackChecker", panel, "star");
		}
		menu.panelObj1 = panels[0];
		menu.panelObj2 = panels[1];
		menu.panelObj3 = panels[2];
		if (number <= 3 && name.StartsWith("M1")) Tuto(menu, number);

		EndGameUI endUI = EndScreen(r);
		B.OnClick(B.Add<UIButton>(menu._pauseButtonGB), endUI, "PauseLevel");
		GameObject loading = B.Obj("LoadingScreen");
		B.Label("LoadingTimeLabel", loading, "");
		// Shown while paused: go on, or leave for the same level or the map.
		GameObject pause = B.Obj("PauseMenuHUD");
		B.Button("Resume", pause, "button_play", endUI, "PauseLevel");
		B.Button("Replay", pause, "button_replay", endUI, "ReplayLevel");
		B.Button("Home", pause, "button_home", endUI, "GoToLevelSelection");
	}

	/// <summary>The tutorial: its labels hold Lang keys (M1N1 all three parts, M1N2 and M1N3 the first).</summary>
	static void Tuto(MenuManager menu, int number)
	{
		GameObject tuto = B.Obj("Tuto", menu.gameObject);
		for (int i = 1; i <= 3; i++) B.Sprite("Background" + i, tuto, "tuto_background");
		for (int i = 1; i <= 4; i++) B.Sprite("Angelo" + i, tuto, "tuto_angelo");
		string[] names = { "Label1", "Label2", "Label3", "LabelAction1", "LabelAction2", "LabelAction3", "LabelAction4",
			"LabelActionButton1", "LabelActionButton2", "LabelActionButton3" };
		string[] keys = number == 1
			? new string[] { "Tuto1", "Tuto2", "Tuto3", "PUSH", "JUMP", "HOLD", "JUMP", "PUSH", "JUMP", "HOLD" }
			: new string[] { "Tuto4", number == 2 ? "Tuto5" : "Tuto6", "", "LAND", "", "", "", "LAND", "", "" };
		for (int i = 0; i < names.Length; i++) B.Label(names[i], tuto, keys[i]);
		B.Obj("FakeButtonPush", tuto);
		B.Obj("FakeButtonJump", tuto);
		B.Button("ButtonPlay", tuto, "button_play", menu, "CloseTuto");
	}

	/// <summary>"EndLevelUI": EndGameUI and its neighbours, the tweeners Main enables (their parts start
	/// at nothing), the stars (their TweenScale calls DoParticle.EndTween when done), the tears and the
	/// buttons.</summary>
	static EndGameUI EndScreen(R r)
	{
		GameObject end = B.Obj("EndLevelUI");
		EndGameUI endUI = r._endGameUI = B.Add<EndGameUI>(end);
		B.Add<CustomTracking>(end);
		B.Add<LoadScenes>(end)._contentServerURL = HostSettings.ContentUrl;
		r._levelSaveLeaderBoard = B.Add<LevelSaveLeaderBoard>(end);
		endUI._objCount = r.menu._objCount;
		endUI._objCountTotal = r.menu._objCountTotal;
		endUI._assetToCollect = r.menu._assetToCollect;
		endUI._particlesWin = B.Prefab("ParticlesWin");

		// Hidden during the ride: the tweeners Main enables bring each part in from nothing.
		r._backgroundEndGame = Tween<TweenAlpha>(B.Hidden(B.Sprite("Background", end, "background")).gameObject);
		r._typeOfMenuNameEndGame = Tween<TweenScale>(Shrunk(B.Label("TypeOfMenuName", end, "").gameObject));
		GameObject winner = Shrunk(B.Obj("WinnerAngelo", end));
		r._winnerAngeloEndGame = Tween<TweenScale>(winner);
		r._winnerAngeloPosEndGame = Tween<TweenPosition>(winner);
		GameObject tears = B.Obj("Tears", winner);
		// The tears wait for a game over.
		B.Add<ParticleSystem>(tears).playOnAwake = false;
		B.Add<MeshRenderer>(tears);
		B.Obj("TargetFXWin", end);

		GameObject score = Shrunk(B.Obj("ScorePanel", end));
		r._scorePanelEndGame = Tween<TweenScale>(score);
		B.Label("Label", score, "0");
		B.Label("HighScoreLabel", score, "0");
		B.Button("LeaderBoard", score, "button_leaderboard", r._levelSaveLeaderBoard, "ShowScore");
		GameObject cupcakesAndTime = Shrunk(B.Obj("CupcakesAndTimePanel", end));
		r._cupcakesAndTimePanelEndGame = Tween<TweenScale>(cupcakesAndTime);
		B.Label("Label", B.Obj("Cupcakes", cupcakesAndTime), "0");
		B.Label("Label", B.Obj("Timer", cupcakesAndTime), "0");

		GameObject objectives = Shrunk(B.Obj("ObjectivesPanel", end));
		r._objectivesPanelEndGame = Tween<TweenScale>(objectives);
		for (int i = 1; i <= 3; i++)
		{
			GameObject objective = B.Obj("Objectif" + i, objectives);
			B.Label("Label", objective, "");
			// A saved star shows at once; a new one fades and scales in.
			GameObject star = B.Sprite("Star", B.Obj(i == 3 ? "StarDisabeld" : "StarDisabled", objective), "star").gameObject;
			Tween<TweenAlpha>(star);
			Tween<TweenScale>(star).onFinished.Add(new EventDelegate(B.Add<DoParticle>(star), "EndTween"));
			// The burst waits for DoParticle.
			B.Add<ParticleSystem>(B.Obj("Particles", star)).playOnAwake = false;
		}
		B.Button("ReplayWin", objectives, "button_replay", endUI, "ReplayLevel");
		B.Button("Replay", objectives, "button_replay", endUI, "ReplayLevel");
		B.Button("NextLevel", objectives, "button_next", endUI, "NextLevel");
		B.Button("Home", objectives, "button_home", endUI, "GoToLevelSelection");
		return endUI;
	}

	/// <summary>A tweener that waits, off, for the script that enables it; a scale or an alpha goes
	/// from nothing to full.</summary>
	static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = B.Add<T>(go);
		tween.duration = 0.3f;
		tween.enabled = false;
		if (tween is TweenScale) (tween as TweenScale).from = Vector3.zero;
		if (tween is TweenAlpha) (tween as TweenAlpha).from = 0f;
		return tween;
	}

	/// <summary>At scale 0 until its tweener brings it in.</summary>
	static GameObject Shrunk(GameObject go)
	{
		go.transform.localScale = Vector3.zero;
		return go;
	}

	/// <summary>A box collider spanning x0..x1, y0..y1 on the track.</summary>
	static GameObject Box(string name, float x0, float x1, float y0, float y1, bool trigger)
	{
		GameObject go = B.Obj(name);
		go.transform.position = new Vector3((x0 + x1) / 2, (y0 + y1) / 2, 0);
		BoxCollider box = B.Add<BoxCollider>(go);
		box.size = new Vector3(x1 - x0, y1 - y0, 2);
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>An item of an ObjGetXItem objective, taken by the player on touch.</summary>
	static Collider Item(float x)
	{
		GameObject item = Box("Item", x - 0.2f, x + 0.2f, 0.2f, 0.7f, true);
		item.tag = "Item";
		return item.GetComponent<Collider>();
	}
}
