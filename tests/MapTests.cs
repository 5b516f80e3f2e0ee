/*
 * Checks the level map and what it opens: level buttons and the level popup, dragging, the bundle
 * download for later levels, the free-ticket and interstitial ad logic, options, language and the
 * Google Play Games services. Most tests call Map, which edits the save before the scene reads it
 * and returns the log written while loading. They then drive the scene with World commands and
 * read the scale, alpha or text of named objects. A scale of 1 marks an open popup, and 0 or 0.4 a
 * closed one. Drag tells whether a popup has taken input away from the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// The level map "LevelSelection" (host/Scenes/MapScene.cs) and what it
/// opens. The map (a 40-unit collider inside 60-unit bounds, so x stays within -10..10; it opens at 10,
/// Level01 on the screen) is seen by an
/// orthographic camera of size 5: 72 screen pixels make one unit.
/// </summary>
public class MapTests
{
	/// <summary>Launches the game, changes the save (before the map reads it), loads the map; returns the log.</summary>
	static string Map(Action<SaveManager> set = null)
	{
		World.Start();
		if (set != null) set(SaveManager.singleton);
		// The captured log covers the load and its first 0.1 s, where the map writes its notices
		// and interstitial decisions.
		return World.Output(() => { World.Load("LevelSelection"); World.Run("wait 0.1"); });
	}

	static MenuPrincipalManager Menu { get { return World.Find("MenuPrincipal").GetComponent<MenuPrincipalManager>(); } }
	static GPGManager Gpg { get { return World.Find("InformationContainer").GetComponent<GPGManager>(); } }
	static PersonalisationInformation Info { get { return World.Find("InformationContainer").GetComponent<PersonalisationInformation>(); } }
	/// <summary>
	/// True while the map's touch mover is enabled; the popups checked below turn it off until they
	/// close.
	/// </summary>
	static bool Drag { get { return World.Find("levelMap").GetComponent<MoveObjectByTouch>().enabled; } }
	static Vector3 MapPos { get { return World.Find("levelMap").transform.position; } }
	static float Scale(string path) { return World.Find(path).transform.localScale.x; }
	/// <summary>
	/// These are the popup's Star1 to Star3, in order.
	/// </summary>
	static bool[] Stars() { return new[] { 1, 2, 3 }.Select(i => World.Find("ObjetivesOfLevel/Star" + i).activeSelf).ToArray(); }

	// ---- Level map ----

	[Fact]
	public void Map_LocksTheButtonsPastTheSavedLevel()
	{
		// With level 3 reached, buttons up to it show their number. Later ones, such as 4 and 45,
		// show the locked sprite with an empty label.
		Map(s => s._maxLevelUnlocked = 3);
		Assert.Equal("button_map", World.Sprite("Level03/Level03"));
		Assert.Equal("3", World.Text("Level03/Label"));
		foreach (string b in new[] { "Level04", "Level45" })
		{
			Assert.Equal("button_map_locked", World.Sprite(b + "/" + b));
			Assert.Equal("", World.Text(b + "/Label"));
		}
	}

	[Fact]
	public void Map_DragMovesInXThenGlides()
	{
		Map();
		// A leftward drag of 240 px is 240 / 72 = 3.333 units, so the map moves from 10 to 6.667
		// while the finger is down.
		World.Run("touch 640 360 began", "touch 560 380 moved", "touch 480 400 moved", "touch 400 420 moved");
		Assert.Equal(6.667f, MapPos.x, 2);
		// After release the map keeps gliding left for a while and then stops, so the second wait
		// must leave x unchanged, with y staying 0.
		World.Run("touch 400 420 ended", "wait 1");
		float x = MapPos.x;
		Assert.InRange(x, 0.1f, 6f);
		World.Run("wait 1");
		Assert.Equal(x, MapPos.x);
		Assert.Equal(0f, MapPos.y);
	}

	[Fact]
	public void Map_DragIsClampedToMapBounds()
	{
		Map();
		// Dragging 1280 px left is about 17.8 units; with the glide the map stops at -10, the
		// lower bound.
		World.Run("touch 1280 360 began", "touch 640 360 moved", "touch 0 360 moved", "touch 0 360 ended", "wait 1");
		Assert.Equal(-10f, MapPos.x, 3);
		// Two full-width drags right, about 35.6 units, exceed the 20-unit range, so ending at
		// exactly 10 shows the upper clamp.
		for (int i = 0; i < 2; i++) World.Run("touch 0 360 began", "touch 1280 360 moved", "touch 1280 360 ended");
		World.Run("wait 1");
		Assert.Equal(10f, MapPos.x, 3);
	}

	// ---- Level popup ----

	[Fact]
	public void LevelPopup_ShowsSavedResults_AndCloseClearsThemAfterHalfASecond()
	{
		Map(s =>
		{
			// Objectives are keyed by scene name. For Level 1 the best score sits at index 1 and
			// the time at index 0.
			s._levelObjectifs["M1N1"] = new List<bool> { true, false, true };
			s._personalHighScoreOftheLevel[1] = 250;
			s._personalTimeOftheLevel[0] = 42;
		});
		// The 0.3 s wait lets the popup open fully before its contents are read.
		World.Run("click Level01/Level01", "wait 0.3");
		Assert.Equal("Level 1", World.Text("ExtraScreen/LevelName/Label"));
		Assert.Equal(new[] { true, false, true }, Stars());
		Assert.Equal("250", World.Text("ExtraScreen/Score/BestScore/Label"));
		Assert.Equal("42", World.Text("BestTime/Label"));
		// Opening a level also selects the leaderboard that later uploads go to.
		Assert.Equal("LEADERBOARD_ID_M1N1", Gpg._levelLeaderBoardID);
		Assert.Equal(1f, Scale("ExtraScreen/Score"));
		Assert.False(Drag);

		World.Run("click ExtraScreen/Close_ButtonLimits", "wait 0.3");
		// 0.3 s after Close the contents still show. Only past half a second are the stars, score,
		// time and scale reset and dragging restored.
		Assert.Equal(new[] { true, false, true }, Stars());
		Assert.Equal("250", World.Text("BestScore/Label"));
		World.Run("wait 0.3");
		Assert.Equal(new[] { false, false, false }, Stars());
		Assert.Equal("0", World.Text("BestScore/Label"));
		Assert.Equal("0", World.Text("BestTime/Label"));
		Assert.Equal(0f, Scale("ExtraScreen/Score"));
		Assert.True(Drag);
	}

	[Fact]
	public void LevelPopup_ShowsTheTimeTheWinWroteForThatLevel()
	{
		// Starting at M1N5 directly, a W key and 2.5 s of play give a run of at least 2 s, whose
		// time EndLevel records.
		World.Start("M1N5");
		World.Run("wait 1.5", "key W", "wait 2.5");
		R.get.main.EndLevel();
		int time = (int)R.get.main.finalTimerLevel;
		Assert.True(time >= 2, "time " + time);
		SaveManager.singleton._maxLevelUnlocked = 5;
		// Another slot is filled with 99 so that a popup reading it would show 99 rather than the
		// won time.
		SaveManager.singleton._personalTimeOftheLevel[5] = 99;
		// Home on the objectives panel returns to the map, where Level05's popup must show that
		// run's whole seconds.
		World.Run("wait 2", "click ObjectivesPanel/Home", "wait 0.2", "click Level05/Level05");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(time.ToString(), World.Text("BestTime/Label"));
	}

	[Fact]
	public void LevelPopup_LockedButtonStartsThePurchase_UnpaidUnlocksNothing()
	{
		Map();
		// Level02 is past the saved level, so clicking it starts the complete-game purchase; the
		// purchase is declined here and no popup opens.
		string log = World.Output("click Level02/Level02", "wait 0.5");
		Assert.Contains("Purchasing complete_game", log);
		Assert.Contains("declined", log);
		Assert.Equal("", World.Text("ExtraScreen/LevelName/Label"));
		Assert.Equal(0f, Scale("ExtraScreen/Score"));
		Assert.True(Drag);
		Assert.False(SaveManager.singleton._completeLevelUnlocked);
		Assert.Equal(1, SaveManager.singleton._maxLevelUnlocked);
		Assert.Equal("button_map_locked", World.Sprite("Level02/Level02"));
	}

	// ---- Play a level ----

	[Fact]
	public void PlayLevel_LoadsTheLevelScene()
	{
		Map();
		// Play shows the loading screen at once, and the level scene is in place after a 0.1 s
		// wait.
		World.Run("click Level01/Level01", "click Score/Play");
		Assert.True(World.Active("LoadingScreen"));
		World.Run("wait 0.1");
		Assert.Equal("M1N1", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLevel_From16_AsksThenDownloadsTheBundle()
	{
		// Level16 loads M2N1, so Play first asks about the download, and the scene stays on the
		// map until Yes.
		Map(s => s._maxLevelUnlocked = 20);
		World.Run("click Level16/Level16", "click Score/Play", "wait 0.3");
		Assert.Equal(Lang.Get("PopupDownload"), World.Text("LabelConnectToInternet"));
		Assert.Equal(1f, Scale("PanelErrorDownloading/Yes"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		World.Run("click PanelErrorDownloading/Yes");
		Assert.True(World.Active("LoadingScreen"));
		// Closing, the prompt switches its buttons off.
		Assert.False(World.Find("PanelErrorDownloading/Yes").GetComponent<UIButton>().isEnabled);
		List<string> labels = new List<string>();
		// Polls the loading label every 0.034 s for at most 30 steps (about 1 s), stopping once
		// the scene changes, so a nonzero percentage must appear during the download.
		for (int i = 0; i < 30 && Application.loadedLevelName == "LevelSelection"; i++)
		{
			labels.Add(World.Text("LoadingScreen/Label"));
			World.Run("wait 0.034");
		}
		Assert.Contains(labels, l => Regex.IsMatch(l, @"^Downloading: [1-9]\d*%$"));
		Assert.Equal("M2N1", Application.loadedLevelName);
		// Accepting once is recorded in the save, and later plays then skip the prompt.
		Assert.True(SaveManager.singleton._askedToDownloadM2M3Once);
	}

	[Fact]
	public void PlayLevel_AfterAcceptedDownload_LoadsWithoutAsking()
	{
		Map(s => { s._maxLevelUnlocked = 20; s._askedToDownloadM2M3Once = true; });
		World.Run("click Level17/Level17", "click Score/Play");
		// With the flag already set, the prompt stays closed and Level17 loads as M2N2.
		Assert.Equal(0f, Scale("PanelErrorDownloading/Yes"));
		Assert.True(World.Active("LoadingScreen"));
		World.Run("wait 0.3");
		Assert.Equal("M2N2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Download_Unavailable_ShowsTheErrorPopup(bool acceptedBefore)
	{
		// ContentUrl is static, so it is restored in finally whether the asserts pass or throw.
		string url = HostSettings.ContentUrl;
		// A file URL that does not exist makes the download fail.
		HostSettings.ContentUrl = "file:///no/such/content";
		try
		{
			Map(s => { s._maxLevelUnlocked = 20; s._askedToDownloadM2M3Once = acceptedBefore; });
			World.Run("click Level16/Level16", "click Score/Play");
			// Only a player who has not accepted before must answer the prompt first.
			if (!acceptedBefore) World.Run("click PanelErrorDownloading/Yes");
			World.Run("wait 0.5");
			Assert.Equal(Lang.Get("PopupDownloadError"), World.Text("LabelConnectToInternet"));
			Assert.Equal(1f, Scale("PanelErrorDownloading/RetryDownloadingPackage"));
			Assert.False(World.Active("LoadingScreen"));
			Assert.True(Drag);
			// A failed download leaves the accepted flag as it was.
			Assert.Equal(acceptedBefore, SaveManager.singleton._askedToDownloadM2M3Once);
			Assert.Equal("LevelSelection", Application.loadedLevelName);

			// Retry closes the error; the prompt comes again, its buttons pressable again.
			World.Run("click PanelErrorDownloading/RetryDownloadingPackage", "wait 0.3");
			Assert.Equal(0f, Scale("PanelErrorDownloading/RetryDownloadingPackage"));
			if (!acceptedBefore)
			{
				// Only the unaccepted case meets the prompt again; here its Close button must
				// shrink it to 0.
				World.Run("click Level16/Level16", "click Score/Play", "wait 0.3", "click PanelErrorDownloading/Close", "wait 0.3");
				Assert.Equal(0f, Scale("PanelErrorDownloading/Close"));
			}
		}
		finally
		{
			HostSettings.ContentUrl = url;
		}
	}

	// ---- Map popups ----

	[Fact]
	public void MapPopups_FreeTicketOfferAfterM1N8_OpensTheVideoPopup_AndAFinishedVideoGivesAFreeSpin()
	{
		// Ending M1N8 and going home makes the map offer the free ticket, which also stamps the
		// current day and hour into the save.
		World.Start("M1N8");
		World.Run("wait 1.5", "touch 100 360 began", "touch 100 360 ended");
		R.get.main.EndLevel();
		string log = World.Output("wait 1", "click ObjectivesPanel/Home", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Contains("You have a free ticket for the lottery!", log);
		Assert.Equal(DateTime.Now.Day, SaveManager.singleton._lastDay);
		Assert.Equal(DateTime.Now.Hour, SaveManager.singleton._lastHour);
		// The popup opens 2.5 s into the map and offers the video.
		World.Run("wait 2.5");
		Assert.Equal(1f, Scale("PopupLoterie/ButtonVideo"));
		Assert.Equal(1f, Scale("PopupLoterie/ButtonClose"));
		Assert.Equal(Lang.Get("LabelPopupVideo"), World.Text("PopupLoterie/LabelLoterie"));
		// The free ticket of the Lola tutorial stays hidden.
		Assert.Equal(0.4f, Scale("PopupLoterie/ButtonLoterie"), 3);
		Assert.Equal(0f, World.Find("PopupLoterie/ButtonLoterie").GetComponent<UISprite>().alpha);

		// A finished ad logs the reward and goes straight to the lottery, where the spin is free
		// and pressable.
		log = World.Output("click PopupLoterie/ButtonVideo", "wait 0.2");
		Assert.Contains("PopFreeLoterie rewardedVideoRegardee=True", log);
		Assert.Contains("showing lottery, result Finished", log);
		Assert.Equal("Loto", Application.loadedLevelName);
		Assert.Equal(Lang.Get("Free"), World.Text("PriceCont"));
		Assert.True(World.Find("ButtonLoterie").GetComponent<UIButton>().isEnabled); // with no cupcakes
	}

	[Theory]
	[InlineData(true, false, "never set", false)]
	[InlineData(false, false, "after M1N8", false)] // no ad ready
	[InlineData(true, true, "after M1N8", false)]   // full game bought
	[InlineData(true, false, "3 hours ago", false)]
	[InlineData(true, false, "4 hours ago", true)]
	[InlineData(true, false, "another day", true)]
	public void FreeTicketOffer_NeedsAReadyAdNoFullGame_AndFourHoursOrAnotherDay(bool ready, bool complete, string stored, bool offered)
	{
		DateTime now = DateTime.Now;
		// For another day, now.Day % 28 + 1 always differs from today and stays in 1..28: day 28
		// gives 1 and day 31 gives 4. The after-M1N8 rows store -1 in both fields, and never-set
		// stores 0.
		int day = stored == "never set" ? 0 : stored == "after M1N8" ? -1 : stored == "another day" ? now.Day % 28 + 1 : now.Day;
		// Hours are stored 3 or 4 below the current hour on today's date, so 4 hours is the gap in
		// these rows that offers the ticket.
		int hour = stored == "never set" ? 0 : stored == "after M1N8" ? -1 : now.Hour - (stored == "4 hours ago" ? 4 : 3);
		string log = Map(s => { AdStandIn.ready = ready; s._completeLevelUnlocked = complete; s._lastDay = day; s._lastHour = hour; });
		World.Run("wait 2.5");
		Assert.Equal(offered, log.Contains("free ticket"));
		// An offer restamps the day and hour with now; without one, both fields keep the stored
		// values.
		Assert.Equal(offered ? new[] { now.Day, now.Hour } : new[] { day, hour }, new[] { SaveManager.singleton._lastDay, SaveManager.singleton._lastHour });
		Assert.Equal(offered ? 1f : 0.4f, Scale("PopupLoterie/ButtonVideo"), 3);
		if (!offered) return;
		// Closing without watching logs the unrewarded result, shrinks the popup and stays on the
		// map.
		log = World.Output("click PopupLoterie/ButtonClose", "wait 0.3");
		Assert.Contains("PopFreeLoterie rewardedVideoRegardee=False", log);
		Assert.Equal(0.4f, Scale("PopupLoterie/ButtonClose"), 3);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(5, 0, 0, 0, 7, true, "inter15")]
	[InlineData(0, 15, 0, 0, 7, true, "inter15")]
	[InlineData(0, 0, 6, 0, 7, true, "inter30")]
	[InlineData(0, 0, 0, 30, 7, true, "inter30")]
	[InlineData(4, 14, 5, 29, 7, true, "")]
	[InlineData(5, 15, 6, 30, 6, true, "")]
	[InlineData(5, 15, 6, 30, 7, false, "")]
	public void Interstitials_ShowWhenCountersBuildUp_AndResetThem(int end, int start, int end30, int start30, int levels, bool played, string shown)
	{
		// Per the rows, 5 end-level or 15 start-level counts show inter15, and 6 or 30 on the
		// 30-counters show inter30. One below each shows nothing, and so do 6 reached levels or no
		// game since start, even with full counters.
		string log = Map(s =>
		{
			s._videoEndLevel = end; s._videoStartLevel = start;
			s._videoEndLevelInter30 = end30; s._videoStartLevelInter30 = start30;
			s._maxLevelUnlocked = levels;
			s._doneOneGameAfterStart = played;
		});
		SaveManager save = SaveManager.singleton;
		bool inter15 = shown == "inter15", inter30 = shown == "inter30";
		Assert.Equal(inter15, log.Contains("showing inter15"));
		Assert.Equal(inter30, log.Contains("showing inter30"));
		// A shown interstitial zeroes both of its counters, while the other pair keeps its values.
		Assert.Equal(inter15 ? new[] { 0, 0 } : new[] { end, start }, new[] { save._videoEndLevel, save._videoStartLevel });
		Assert.Equal(inter30 ? new[] { 0, 0 } : new[] { end30, start30 }, new[] { save._videoEndLevelInter30, save._videoStartLevelInter30 });
	}

	[Theory]
	[InlineData(ShowResult.Skipped)]
	[InlineData(ShowResult.Failed)]
	public void VideoPopup_NoAdLeavesItOpen_UnfinishedAdClosesIt(ShowResult result)
	{
		// -1 in both fields makes the map offer the video popup, as after M1N8.
		Map(s => { s._lastDay = s._lastHour = -1; });
		// The offer is made at load; the ad turns unready only for the first click.
		AdStandIn.ready = false;
		World.Run("wait 2.5", "click PopupLoterie/ButtonVideo", "wait 0.5");
		UIButton black = World.Find("PopupLoterie/BlackBackground").GetComponent<UIButton>();
		// With no ad ready the click does nothing: the popup stays open and its black background
		// stays enabled.
		Assert.Equal(1f, Scale("PopupLoterie/ButtonVideo"));
		Assert.True(black.enabled);

		AdStandIn.ready = true;
		AdStandIn.result = result;
		// A ready ad that is skipped or fails closes the popup and grants no free ticket.
		World.Run("click PopupLoterie/ButtonVideo", "wait 0.5");
		Assert.Equal(0.4f, Scale("PopupLoterie/ButtonVideo"), 3);
		Assert.Equal(0f, World.Find("PopupLoterie/BackgroundPopup").GetComponent<UISprite>().alpha);
		Assert.False(black.enabled);
		Assert.False(Info._freeTicket);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, false, false)]
	[InlineData(1, false, true)]
	[InlineData(1, true, false)]
	[InlineData(2, false, false)]
	public void LotteryPopup_OpensByItselfInTheLolaTutorial_NeverForABoughtGame(int tuto, bool complete, bool opens)
	{
		// Per the rows, only tuto 1 without the full game opens the lottery popup by itself.
		Map(s => { s._tutoGetLola = tuto; s._completeLevelUnlocked = complete; });
		World.Run("wait 2.5");
		Assert.Equal(opens ? 1f : 0.4f, Scale("PopupLoterie/ButtonLoterie"), 3);
		UILabel label = World.Find("PopupLoterie/LabelLoterie").GetComponent<UILabel>();
		Assert.Equal(opens ? 1f : 0f, label.alpha);
		if (opens) Assert.Equal(Lang.Get("LabelLoterie"), label.text);
		// The map's lottery button is active only while the full game is not bought, and it is
		// transparent until the tutorial step passes 1.
		Assert.Equal(!complete, World.Active("MenuButtons/Loto"));
		Assert.Equal(tuto <= 1 ? 0f : 1f, World.Find("MenuButtons/Loto").GetComponent<UISprite>().alpha);
	}

	[Theory]
	[InlineData(99, false)]
	[InlineData(100, true)]
	public void EnoughCupcakes_NotifyAndPulseTheLottery(int cupcakes, bool enough)
	{
		// At 100 cupcakes the map logs a notice and plays the pulse particles; 99 does neither.
		string log = Map(s => s._totalCupcakes = cupcakes);
		Assert.Equal(cupcakes.ToString(), World.Text("Cupackes/Label"));
		Assert.Equal(enough, log.Contains("enough cupcakes to play in the lottery"));
		Assert.Equal(enough, World.Find("lottoPulse").GetComponent<ParticleSystem>().isPlaying);
	}

	// ---- Options ----

	[Fact]
	public void Options_SoundButtonsFlipFlagsIconsAndMenuMusic()
	{
		Map();
		AudioSource music = World.Find("InformationContainer").GetComponent<MusicSound>()._source;
		// The menu music plays on entering the map.
		Assert.True(music.isPlaying);
		Assert.Equal("Menu", music.clip.name);
		World.Run("click MenuButtons/Menu", "wait 0.3");
		Assert.Equal(1f, Scale("OptionsScreen/BackgroundExtraScreen"));
		Assert.False(Drag);
		Assert.Equal(0f, Scale("NoSoundFX"));
		Assert.Equal(0f, Scale("NoSoundMusic"));

		// The first pass turns FX and music off and the second turns them back on; the flags,
		// playback and crossed-out icons follow each time.
		foreach (bool on in new[] { false, true })
		{
			World.Run("click Sound/ButtonFX", "click Sound/ButtonMusic", "wait 0.3");
			Assert.Equal(new[] { on, on, on }, new[] { Info._enableFXSounds, Info._enableMusic, music.isPlaying });
			Assert.Equal(on ? 0f : 1f, Scale("NoSoundFX"));
			Assert.Equal(on ? 0f : 1f, Scale("NoSoundMusic"));
		}

		World.Run("click OptionsScreen/Close_ButtonLimits", "wait 0.3");
		Assert.Equal(0f, Scale("OptionsScreen/BackgroundExtraScreen"));
		Assert.True(Drag);
	}

	[Fact]
	public void Options_SoundOff_MapStartsSilentWithBothIcons()
	{
		World.Start();
		// Both flags are cleared before the map loads, so it starts silent with both icons shown.
		Info._enableFXSounds = Info._enableMusic = false;
		World.Load("LevelSelection");
		World.Run("wait 0.3");
		Assert.False(World.Find("InformationContainer").GetComponent<MusicSound>()._source.isPlaying);
		Assert.Equal(1f, Scale("NoSoundFX"));
		Assert.Equal(1f, Scale("NoSoundMusic"));
	}

	[Fact]
	public void ChangeLang_CyclesEnglishFrench_ValidateReloadsInIt_KeptAtQuit()
	{
		// Tutorial step 1 makes the lottery popup open after the reload, so its text can be
		// checked in the new language.
		Map(s => s._tutoGetLola = 1);
		MenuPrincipalManager first = Menu;
		// The arrows switch the current language at once, before Validate.
		World.Run("click MenuButtons/Menu", "click Lang/ArrowRight");
		Assert.Equal("Français", World.Text("Lang/Label"));
		Assert.Equal("fr", Lang.currentLang);
		World.Run("click Lang/ArrowRight");
		Assert.Equal("English", World.Text("Lang/Label"));
		// Validating the language that was already active keeps the same menu object, so no reload
		// happens.
		World.Run("click Lang/Validate", "wait 0.1");
		Assert.Same(first, Menu);

		// Validating a changed language reloads the map, which gives a new menu object.
		World.Run("click Lang/ArrowLeft", "click Lang/Validate", "wait 0.1");
		Assert.NotSame(first, Menu);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal("Français", World.Text("Lang/Label"));
		// The Lola tutorial opens the lottery popup by itself, in the new language.
		World.Run("wait 2");
		Assert.Equal("Tu as gagné un ticket gratuit pour la loterie ! Tente ta chance tout de suite !", World.Text("PopupLoterie/LabelLoterie"));

		// French and music off, then the app closes: both come back.
		World.Run("click MenuButtons/Menu", "click Sound/ButtonMusic", "quit");
		// Start with keepSave reads back the stored save, so only settings kept at quit can
		// return.
		World.Start(keepSave: true);
		Assert.Equal("fr", Lang.currentLang);
		Assert.False(Info._enableMusic);
	}

	// ---- Google Play Games ----

	[Fact]
	public void GooglePlay_LoginReportsFirstTimeAndEveryTierReached()
	{
		World.Start();
		// Counters saved before the relaunch decide which tiers the login reports.
		Achievement._cupcakesCount = 1200;
		Achievement._perfectsCount = 60;
		Achievement._grindsCount = 499;
		Achievement._lotteryCount = 10;
		SaveManager.singleton._maxLevelUnlocked = 2;
		SaveManager.singleton.SaveGame();

		World.Start(keepSave: true);
		World.Run("wait 0.1");
		Assert.True(Gpg._loggedIN);
		string[] expected =
		{
			Achievement._achFirstTime, Achievement._achFirstCupcake, Achievement._ach100Cupcakes, Achievement._ach1000Cupcakes,
			Achievement._ach25Perfects, Achievement._ach50Perfects, Achievement._ach50Grinds,
			Achievement._achFirstTimeLottery, Achievement._ach10Lottery, Achievement._achLevel1Complete,
		};
		// The comparison ignores order but is exact: only the listed tiers are reported. For
		// example, 499 grinds gives the 50-grind tier, and a max level of 2 gives Level 1
		// complete.
		Assert.Equal(expected.OrderBy(a => a), Social.reportedAchievements.Keys.OrderBy(a => a));
		// Every reported achievement is at 100.
		Assert.All(Social.reportedAchievements.Values, v => Assert.Equal(100.0, v));
	}

	[Fact]
	public void GooglePlay_ScoresReachTheLevelLeaderboard_SignOutEndsTheSession()
	{
		Map(s => s._maxLevelUnlocked = 4);
		// Opening Level04 points the uploads below at the M1N4 leaderboard.
		World.Run("click Level04/Level04");
		// A won level uploads its score and reads the best one back.
		Gpg.UploadAScoreToLeaderBoard(300);
		Gpg.UploadAScoreToLeaderBoard(200);
		Gpg.GetMaxScore();
		string log = World.Output("click Score/LeaderBoard", "click MenuButtons/Achievements");
		// Both uploads are kept, and GetMaxScore reads back the higher one, 300.
		Assert.Equal(new long[] { 300, 200 }, World.Scores("LEADERBOARD_ID_M1N4"));
		Assert.Equal(300, Gpg._scoreMax);
		Assert.Contains("showing leaderboard LEADERBOARD_ID_M1N4", log);
		Assert.Contains("showing achievements", log);

		World.Run("click ExtraScreen/Close_ButtonLimits", "click MenuButtons/Menu", "click BackgroundExtraScreen/SignOut");
		// Sign-out ends the session. Achievements then show the connect popup, and the Google Play
		// button logs in again.
		Assert.False(Gpg._loggedIN);
		log = World.Output("click MenuButtons/Achievements", "wait 0.3");
		Assert.DoesNotContain("showing achievements", log);
		Assert.Equal(Lang.Get("PopupGPS"), World.Text("LabelConnectToInternet"));
		World.Run("click BackgroundExtraScreen/GooglePlay", "wait 0.1");
		Assert.True(Gpg._loggedIN);
	}

	[Fact]
	public void GooglePlay_NotLoggedIn_ShowsThePopupOnTheMap_CloseClosesIt()
	{
		Map();
		Gpg._loggedIN = false;
		UILabel text = World.Find("LabelConnectToInternet").GetComponent<UILabel>();
		Action[] actions =
		{
			() => Gpg.UploadAScoreToLeaderBoard(300), () => Gpg.GetMaxScore(), () => World.Run("click MenuButtons/Achievements"),
			() => World.Run("click Level01/Level01", "click Score/LeaderBoard"),
			() => World.Run("click MenuButtons/Menu", "click BackgroundExtraScreen/SignOut"),
		};
		foreach (Action action in actions)
		{
			// The label is cleared first so that each action must write the message itself.
			text.text = "";
			string log = World.Output(action);
			World.Run("wait 0.3");
			Assert.Equal(Lang.Get("PopupGPS"), text.text);
			// While logged out, no platform call is logged.
			Assert.DoesNotContain("Social", log);
			Assert.DoesNotContain("PlayGamesPlatform", log);
			Assert.Equal(1f, Scale("PanelErrorDownloading/Close"));
			// The dark screen dims to about 0.65 and blocks dragging until Close.
			Assert.Equal(0.65f, World.Find("DarkScreen").GetComponent<UISprite>().alpha, 2);
			Assert.False(Drag);

			World.Run("click PanelErrorDownloading/Close", "wait 0.3");
			Assert.Equal(0f, Scale("PanelErrorDownloading/Close"));
			Assert.Equal(0f, World.Find("DarkScreen").GetComponent<UISprite>().alpha);
			Assert.True(Drag);
		}
		// None of the uploads made while logged out reached the level's leaderboard.
		Assert.Empty(World.Scores(Gpg._levelLeaderBoardID));

		// A fresh start stays on the logo scene, where ShowAchievements while logged out must log
		// no error and make no platform call.
		World.Start();
		World.Run("wait 0.1");
		Gpg._loggedIN = false;
		string logo = World.Output(() => Gpg.ShowAchievements());
		Assert.DoesNotContain("error", logo);
		Assert.DoesNotContain("Social", logo);
		Assert.Equal("LogoOnApplicationStart", Application.loadedLevelName);
	}
}
