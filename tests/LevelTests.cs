/*
 * Plays level scenes through the World command harness and checks the game's state afterwards.
 * Each test starts a level with World.Start or Load, feeds it touch, key, click and wait commands
 * built from the constants and helpers, then reads R.get, SaveManager.singleton, the Achievement
 * counters, Social's reported achievements and leaderboards, and the clips recorded on each
 * AudioSource. The helpers build on one another: Taps starts the level and pushes, and WinRide and
 * RailRide add timed right presses to Taps, so their waits are tuned to the track layout. Several
 * tests set timers, scores or saved objectives directly and call EndLevel, reaching an end state
 * without riding.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// A level scene of the host, played with touches on the left (push) and right (jump)
/// half of the 1280x720 screen. The track (host/Scenes/LevelScene.cs): cupcakes at x 3..5, a rail
/// at x 8..12, items from x 15, the obstacle at x 22..23 with the gap above it, the end at x 32.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// Presses at x 100 fall on the left half of the 1280-pixel width and at x 1000 on the right
	/// half, both at mid-height 360 of 720; each press is a began followed later by an ended.
	/// </summary>
	const string Left = "touch 100 360 began", LeftUp = "touch 100 360 ended";
	const string Right = "touch 1000 360 began", RightUp = "touch 1000 360 ended";

	/// <summary>Loads the level and waits until a tap may start it (on M1N2 and M1N3, closing the short
	/// tutorial once its Play button has come in, 3.5 s into the level).</summary>
	static void Load(string level, int seed = 1)
	{
		World.Start(level);
		// A fixed seed makes each run of a test draw the same random values.
		World.Run("seed " + seed);
		// The 3.6 s wait is just past the 3.5 s at which the tutorial's Play button comes in.
		if (level == "M1N2" || level == "M1N3") World.Run("wait 3.6", "click Tuto/ButtonPlay");
		// The further 1.5 s lets the objectives finish coming in; a tap before that does not start
		// the level, as the key test shows at 0.3 s.
		World.Run("wait 1.5");
	}

	/// <summary>What a press on the button does, without the frame the "click" command runs after it:
	/// two presses then fall in the same frame.</summary>
	static void Press(string path)
	{
		// Runs the button's onClick delegates in the current frame, so two calls in a row both
		// reach the game before any scene load.
		EventDelegate.Execute(World.Find(path).GetComponent<UIButton>().onClick);
	}

	/// <summary>Left taps: the first starts the level, each further one pushes.</summary>
	static void Taps(int count)
	{
		// Each tap is its own pair of commands, a left press then its release; Taps(4) is the
		// start plus three pushes.
		for (int i = 0; i < count; i++) World.Run(Left, LeftUp);
	}

	/// <summary>Start, three pushes, a jump held 0.5 s over the obstacle, the landing press
	/// landWait after the release, then the ride on to the end.</summary>
	static void WinRide(float landWait = 0.9f)
	{
		Taps(4);
		// A 0.5 s hold reaches the highest jump, as Jump_HigherTheLongerHeld checks; the landing
		// press after landWait is graded, with 0.7, 0.9 and 0.97 giving OK, GOOD and PERFECT in
		// the landing test, and the final 4 s ride on to the end.
		World.Run("wait 1.2", Right, "wait 0.5", RightUp, "wait " + landWait, Right, RightUp, "wait 4");
	}

	/// <summary>Start, three pushes, a short jump before the rail and (press) the press over it.</summary>
	static void RailRide(bool press)
	{
		Taps(4);
		// The short jump comes 0.4 s after the last push and the press over the rail 0.4 s after
		// that; without the second press the rider passes the rail without grinding.
		World.Run("wait 0.4", Right, RightUp, "wait 0.4");
		if (press) World.Run(Right, RightUp);
		// The last 0.2 s leaves the rider grinding, with the grind sound still playing.
		World.Run("wait 0.2");
	}

	static List<string> Played(AudioSource source)
	{
		// Names of every clip the source has played, in order, so tests can check both presence
		// and sequence.
		return source.played.Select(c => c.name).ToList();
	}

	static string Star(int i)
	{
		// The third objective's child name is spelled differently in the scene from the first two,
		// so the path is chosen per index.
		return "ObjectivesPanel/Objectif" + i + (i == 3 ? "/StarDisabeld/Star" : "/StarDisabled/Star");
	}

	// ---- Level start ----

	[Fact]
	public void Start_ObjectivesInCurrentLanguage_LeftTapStartsTimer_MusicNamed()
	{
		World.Start("M1N4");
		// The language is changed after a first start and the level is then loaded again, so the
		// objective labels are built with the French texts.
		Lang.currentLang = "fr";
		World.Run("seed 2");
		World.Load("M1N4");
		World.Run("wait 1.5");

		Assert.Equal("Ramasse 3 cupcakes", World.Text("ObjHUD/Obj1/Label"));
		Assert.Equal("Fais un score de 100", World.Text("ObjHUD/Obj2/Label"));
		Assert.Equal("Finis en moins de 1:00:00", World.Text("ObjHUD/Obj3/Label"));
		AudioSource music = World.Find("InformationContainer").GetComponent<MusicSound>()._source;
		Assert.Contains(music.clip, music.played);
		Assert.StartsWith("music_0", music.clip.name);
		Assert.Equal("Musique/" + music.clip.name, World.Text("UI Root/MusicLabel"));
		// The level waits for the first left tap; until then it is not playing.
		Assert.False(R.get.main.onPlay);

		World.Run(Left, LeftUp, "wait 1");
		Assert.True(R.get.main.onPlay);
		// One second after the start tap the timer reads about 1, and the HUD shows it formatted
		// with U.FormatSeconds.
		Assert.InRange(R.get.main.timerLevel, 0.9f, 1.1f);
		Assert.Equal(U.FormatSeconds(R.get.main.timerLevel), World.Text("HUD/LabelTimer"));
		Assert.True(World.Active("UI Root/HUD"));
		Assert.False(World.Active("ObjHUD/StartGame"));
	}

	[Theory]
	[InlineData("key W", true)]
	[InlineData("key N", true)]
	[InlineData("key A", false)]
	[InlineData(Right, false)]
	public void Start_KeysWAndNStart_OtherInputsDoNot(string input, bool starts)
	{
		World.Start("M1N4");
		// At 0.3 s, while the objectives are still coming in, neither a left tap nor W starts the
		// level.
		World.Run("wait 0.3", Left, LeftUp, "key W");
		Assert.False(R.get.main.onPlay); // the objectives are still coming in

		// 1.2 s later, 1.5 s after the start, W and N start it; A and a right press do not.
		World.Run("wait 1.2", input, "wait 0.1");
		Assert.Equal(starts, R.get.main.onPlay);
	}

	[Theory]
	[InlineData("M1N1", "Tuto1", "Tuto2", true)]
	[InlineData("M1N2", "Tuto4", "Tuto5", false)]
	[InlineData("M1N3", "Tuto4", "Tuto6", false)]
	public void Tutorial_LongOnM1N1_ShortOnM1N2AndM1N3_ClosedBeforeStart(string level, string key1, string key2, bool full)
	{
		World.Start(level);
		// The long tutorial of M1N1 needs 8 s to show its three labels; the short one shows two
		// within 4 s and leaves the third empty.
		World.Run(full ? "wait 8" : "wait 4");
		Assert.Equal(Lang.Get(key1), World.Text("Tuto/Label1"));
		Assert.Equal(Lang.Get(key2), World.Text("Tuto/Label2"));
		Assert.Equal(full ? Lang.Get("Tuto3") : "", World.Text("Tuto/Label3"));
		// While the tutorial is open a left tap does not start the level.
		World.Run(Left, LeftUp, "wait 0.5");
		Assert.False(R.get.main.onPlay);

		World.Run("click Tuto/ButtonPlay");
		Assert.False(World.Active("Tuto/ButtonPlay"));
		Assert.False(World.Active("Tuto/FakeButtonPush"));
		// The jump hint stays on only for the short tutorial.
		Assert.Equal(!full, World.Active("Tuto/FakeButtonJump"));
		// After the tutorial closes, the usual 1.5 s pass before a left tap starts the level.
		World.Run("wait 1.5", Left, LeftUp);
		Assert.True(R.get.main.onPlay);
		Assert.Equal(0f, World.Find("Tuto/LabelActionButton2").GetComponent<UIWidget>().alpha);
	}

	// ---- Ride ----

	[Fact]
	public void Ride_LeftPushes_RightJumpsWithATrick_LandingScores()
	{
		Load("M1N4");
		SoundManagerInGame sound = R.get._soundManager;
		// Start and one push: the push brings the speed to 3, checked to one decimal, and plays a
		// single push sound.
		Taps(2);
		Assert.Equal(3f, R.get.player.speedHorizontal, 1);
		Assert.Single(Played(sound._source).FindAll(n => n.StartsWith("_push")));
		Assert.True(sound._sourceGroundRolling.isPlaying);
		World.Run("wait 1");
		Assert.InRange(R.get.player.speedHorizontal, 2.4f, 2.6f); // slows down by itself

		// A 0.3 s hold lifts the rider above y 0.5 with Kickflip and counts the first jump and its
		// achievement.
		World.Run(Right, "wait 0.3", RightUp, "wait 0.1");
		Assert.True(R.get.player.transform.position.y > 0.5f);
		Assert.Equal("Kickflip", World.Text("UI Root/TricksLabel"));
		Assert.Equal(1, R.get.player.combo);
		Assert.Contains("_jumpSkate", Played(sound._source));
		Assert.Equal(1, Achievement._jumpCount);
		Assert.True(Social.reportedAchievements.ContainsKey(Achievement._achFirstJump));

		// After the landing the combo is reset, and the trick's 100 points reach the score and the
		// HUD.
		World.Run("wait 2.5");
		Assert.Equal(0, R.get.player.combo);
		Assert.Equal(100, R.get.main.hiddenScore);
		Assert.Equal("100", World.Text("HUD/LabelTotalScore"));
		Assert.Contains("_landSkate", Played(sound._source));
	}

	[Fact]
	public void Jump_HigherTheLongerHeld_UpToTheLimit()
	{
		Load("M1N4");
		Taps(1);
		List<float> peaks = new List<float>();
		// Holds of 0, 0.2, 0.5 and 0.8 s, each followed by 60 samples 0.034 s apart, about 2 s,
		// keeping the highest y.
		foreach (string hold in new string[] { "0", "0.2", "0.5", "0.8" })
		{
			World.Run(Right, "wait " + hold, RightUp);
			float peak = 0f;
			for (int i = 0; i < 60; i++)
			{
				World.Run("wait 0.034");
				peak = Mathf.Max(peak, R.get.player.transform.position.y);
			}
			peaks.Add(peak);
		}
		// Each longer hold up to 0.5 s must peak more than 0.3 higher; 0.8 s must peak like 0.5 s
		// to one decimal, so holding longer than 0.5 s adds no height.
		Assert.True(peaks[0] > 1f && peaks[1] > peaks[0] + 0.3f && peaks[2] > peaks[1] + 0.3f, string.Join(" ", peaks));
		Assert.Equal(peaks[2], peaks[3], 1);
	}

	[Fact]
	public void Combo_ATrickSoonAfterALanding_KeepsItsLabel()
	{
		Load("M1N4");
		Taps(3);
		// A first jump held 0.2 s lands within the second, clearing the combo.
		World.Run(Right, "wait 0.2", RightUp, "wait 1");
		Assert.Equal(0, R.get.player.combo);
		// The first combo's fade would run now, and its erase a little later.
		World.Run(Right, "wait 0.2", RightUp, "wait 0.34");
		Assert.Equal(1f, World.Find("UI Root/TricksLabel").GetComponent<UIWidget>().alpha);
		// 0.4 s later the rider is still in this trick's combo and its label has not been erased.
		World.Run("wait 0.4");
		Assert.Equal(1, R.get.player.combo);
		Assert.Equal("Kickflip", World.Text("UI Root/TricksLabel"));
	}

	[Fact]
	public void Jump_TrickDrawnAmongTheChosenOnes()
	{
		Load("M1N4", 5);
		PersonalisationInformation info = World.Find("InformationContainer").GetComponent<PersonalisationInformation>();
		// Only Superman and Spin are selected, so every drawn label must be one of them.
		info._listOfTricksSelected = info.GetComponent<AllUnlockableElements>()._listOfTricks
			.FindAll(t => t._trickName == "Superman" || t._trickName == "Spin");
		Taps(1);
		HashSet<string> shown = new HashSet<string>();
		// Eight jumps 1.6 s apart; with seed 5 both tricks come up, and the set comparison also
		// rules out any other label.
		for (int i = 0; i < 8; i++)
		{
			World.Run(Right, RightUp, "wait 0.1");
			shown.Add(World.Text("UI Root/TricksLabel"));
			World.Run("wait 1.5");
		}
		Assert.Equal(new HashSet<string> { Lang.Get("Superman"), Lang.Get("Spin") }, shown);
	}

	[Theory]
	[InlineData(0.7f, "OK", "x1", 100, false)]
	[InlineData(0.9f, "GOOD", "x1.25", 125, true)]
	[InlineData(0.97f, "PERFECT!", "x1.5!", 150, true)]
	public void Landing_GradedByThePressBeforeTouchdown(float landWait, string grade, string mult, int score, bool counts)
	{
		Load("M1N5"); // objective 2: land one trick correctly
		// With 24 perfects already recorded, one more perfect landing reaches the 25-perfects
		// achievement.
		Achievement._perfectsCount = 24;
		WinRide(landWait);

		Assert.Equal(grade, World.Text("HUD/LabelPlaquage"));
		Assert.Equal(mult, World.Text("HUD/LabelMult"));
		// The score is the jump's 100 points times the multiplier: 100, 125 or 150.
		Assert.Equal(score, R.get.main.hiddenScore);
		Assert.Equal(score.ToString(), World.Text("ScorePanel/Label"));
		// The second objective, a correct landing, counts only for GOOD and PERFECT.
		Assert.Equal(counts, R.get.objManager.objectives[1].completed);
		Assert.Equal(grade == "PERFECT!", Social.reportedAchievements.ContainsKey(Achievement._ach25Perfects));
	}

	[Theory]
	[InlineData(true, "x2", 400)]
	[InlineData(false, "", 100)]
	public void Rail_GrindedOnlyWithAPressBeforeIt_ComboScored(bool press, string combo, int score)
	{
		Load("M1N2"); // objective 2: one grind
		RailRide(press);
		SoundManagerInGame sound = R.get._soundManager;
		// Only the press over the rail grinds; the grind sound plays and the grind counter rises
		// just then.
		Assert.Equal(press, sound._sourceGrind.isPlaying);
		Assert.Equal(combo, World.Text("HUD/LabelCombo"));
		if (press) Assert.Equal("Kickflip + Grind", World.Text("UI Root/TricksLabel"));
		Assert.Equal(press ? 1 : 0, Achievement._grindsCount);

		World.Run("wait 1");
		Assert.False(sound._sourceGrind.isPlaying);
		// After the ride on, the plain jump scores 100, while the x2 combo with the grind scores
		// 400.
		Assert.Equal(score, R.get.main.hiddenScore);
		Assert.Equal(press, R.get.objManager.objectives[1].completed);
	}

	[Fact]
	public void Achievements_TiersReportedWithTheLowerOnes()
	{
		Load("M1N2");
		// Both counters sit one below 50, so RailRide's one jump and one grind bring each to 50.
		Achievement._jumpCount = 49;
		Achievement._grindsCount = 49;
		RailRide(true);
		Assert.Equal(50, Achievement._jumpCount);
		Assert.Equal(50, Achievement._grindsCount);
		// The first-jump tier is reported along with the 50 tiers; 500 jumps is not reached.
		foreach (string id in new string[] { Achievement._achFirstJump, Achievement._ach50Jumps, Achievement._ach50Grinds })
			Assert.True(Social.reportedAchievements.ContainsKey(id), id);
		Assert.False(Social.reportedAchievements.ContainsKey(Achievement._ach500Jumps));
	}

	// ---- Pick-ups and goals ----

	[Fact]
	public void PickUps_CupcakesWithSoundChain_ItemsCounted_ObjectiveBanner()
	{
		Load("M1N13"); // objective 1: the 2 batteries
		// The total beside the counter shows the first objective's two items.
		Assert.Equal(" / 2", World.Text("CollectableObjectif/ObjCountTotal"));
		Taps(4);
		// After the start and three pushes, 0.6 s brings the rider past the three cupcakes; their
		// sounds come numbered in pickup order.
		World.Run("wait 0.6");
		Assert.Equal("3", World.Text("HUD/LabelCupcake"));
		Assert.Equal(3, R.get.main.totalCupcake);
		Assert.Null(GameObject.Find("Cupcake"));
		List<string> sounds = Played(R.get._soundManager._source).FindAll(n => n.StartsWith("_cupcake"));
		Assert.Equal(new string[] { "_cupcakeSound1", "_cupcakeSound2", "_cupcakeSound3" }, sounds);
		Assert.Equal("0", World.Text("CollectableObjectif/ObjCount"));

		// 1.3 s more passes the items, which completes the first objective, shows its description
		// on the banner and plays the done sound.
		World.Run("wait 1.3");
		Assert.Equal("2", World.Text("CollectableObjectif/ObjCount"));
		Assert.Null(GameObject.Find("Item"));
		Assert.True(R.get.objManager.objectives[0].completed);
		Assert.Equal(Lang.Get("M1N13obj1"), World.Text("MiniPanelObj/Label"));
		Assert.Contains("_objectiveDone", Played(R.get._soundManager._source));
	}

	[Theory]
	[InlineData("M1N7", "M1N07obj1")] // jump the gap
	[InlineData("M1N3", "M1N03obj1")] // grind the special rail
	public void SpecialObjectives_GapAndRail_CountedWhenPassed(string level, string key)
	{
		Load(level);
		Taps(4);
		Assert.False(R.get.objManager.objectives[0].completed);
		// M1N7 takes the 0.5 s held jump over the gap as in WinRide; M1N3 takes a jump and then a
		// press over the special rail as in RailRide.
		if (level == "M1N7") World.Run("wait 1.2", Right, "wait 0.5", RightUp, "wait 1");
		else World.Run("wait 0.4", Right, RightUp, "wait 0.4", Right, RightUp, "wait 0.3");

		Objective objective = R.get.objManager.objectives[0];
		Assert.True(objective.completed);
		Assert.Equal(Lang.Get(key), objective.desc);
		Assert.Contains("_objectiveDone", Played(R.get._soundManager._source));
	}

	[Theory]
	[InlineData("M1N4", 0)] // cupcakes
	[InlineData("M1N4", 1)] // score
	[InlineData("M1N7", 1)] // combo
	public void CountObjectives_CompleteOnReachingTheirAmount(string level, int slot)
	{
		Load(level);
		Taps(1);
		Objective objective = R.get.objManager.objectives[slot];
		System.Action<int> set;
		int amount;
		// The counted value is chosen from the objective's runtime type and then set directly,
		// without riding.
		if (objective is ObjGetXCupcake) { amount = ((ObjGetXCupcake)objective).cupcakeAmount; set = n => R.get.main.totalCupcake = n; }
		else if (objective is ObjGetXScore) { amount = ((ObjGetXScore)objective).scoreAmount; set = n => R.get.main.hiddenScore = n; }
		else { amount = ((ObjGetXCombo)objective).comboAmount; set = n => R.get.player.combo = n; }

		set(amount - 1);
		// One below the amount must leave the objective open with an empty banner; reaching the
		// amount completes it and shows its description.
		World.Run("wait 0.1");
		Assert.False(objective.completed);
		Assert.Equal("", World.Text("MiniPanelObj/Label"));
		set(amount);
		World.Run("wait 0.1");
		Assert.True(objective.completed);
		Assert.Equal(objective.desc, World.Text("MiniPanelObj/Label"));
	}

	[Theory]
	[InlineData(60f, true)]
	[InlineData(60.5f, false)]
	public void TimeObjective_JudgedAtTheEnd_LimitIncluded(float time, bool done)
	{
		Load("M1N4");
		Taps(1);
		World.Run("wait 0.5");
		Assert.False(R.get.objManager.objectives[2].completed);
		// M1N4's limit is one minute, shown as 1:00:00 in the French test: 60 s still counts and
		// 60.5 s does not, judged only when EndLevel runs.
		R.get.main.timerLevel = time;
		R.get.main.EndLevel();
		Assert.Equal(done, R.get.objManager.objectives[2].completed);
		// The result is saved under the level's name at index 2.
		Assert.Equal(done, SaveManager.singleton._levelObjectifs["M1N4"][2]);
	}

	[Fact]
	public void ObjectiveBanner_NotShownForAnObjectiveAlreadySaved()
	{
		Load("M1N4");
		// Marking the first objective as saved before the cupcakes are set holds back the banner
		// and the sound, though the objective still completes.
		SaveManager.singleton._levelObjectifs["M1N4"][0] = true;
		Taps(1);
		R.get.main.totalCupcake = 3;
		World.Run("wait 0.5");
		Assert.True(R.get.objManager.objectives[0].completed);
		Assert.Equal("", World.Text("MiniPanelObj/Label"));
		Assert.DoesNotContain("_objectiveDone", Played(R.get._soundManager._source));
	}

	// ---- Win ----

	[Fact]
	public void Win_ShowsResults_SavesProgress_PostsTheScore()
	{
		Load("M1N4");
		// 98 plus the level's 3 cupcakes passes 100, which reports that achievement.
		Achievement._cupcakesCount = 98; // the 3 cupcakes pass 100
		// The end screen is hidden until the level ends.
		Assert.Equal(0f, World.Find("EndLevelUI/Background").GetComponent<UIWidget>().alpha);
		Assert.Equal(Vector3.zero, World.Find("EndLevelUI/ObjectivesPanel").transform.localScale);
		WinRide();

		Assert.Equal(1f, World.Find("EndLevelUI/Background").GetComponent<UIWidget>().alpha);
		Assert.Equal(Vector3.one, World.Find("EndLevelUI/ObjectivesPanel").transform.localScale);
		Assert.Equal("You Win!", World.Text("EndLevelUI/TypeOfMenuName"));
		// The default landWait of 0.9 gives a GOOD landing: 100 times 1.25 is 125.
		Assert.Equal("125", World.Text("ScorePanel/Label"));
		Assert.Equal("125", World.Text("ScorePanel/HighScoreLabel"));
		Assert.Equal("3", World.Text("Cupcakes/Label"));
		Assert.Equal(((int)R.get.main.finalTimerLevel).ToString(), World.Text("Timer/Label"));
		Assert.InRange(R.get.main.finalTimerLevel, 3f, 4f);
		for (int i = 1; i <= 3; i++) Assert.True(World.Active(Star(i)), "star " + i);
		Assert.True(World.Active("ObjectivesPanel/NextLevel"));
		Assert.Equal(new long[] { 125 }, World.Scores("LEADERBOARD_ID_M1N4"));
		Assert.Contains("showing leaderboard LEADERBOARD_ID_M1N4", World.Output("click ScorePanel/LeaderBoard"));
		Assert.True(Social.reportedAchievements.ContainsKey(Achievement._ach100Cupcakes));

		// Restarting with keepSave reads the saved progress: all three objectives, the cupcakes,
		// level 5 unlocked after level 4, and the high score at index 4.
		World.Start("M1N4", keepSave: true);
		SaveManager save = SaveManager.singleton;
		Assert.Equal(new bool[] { true, true, true }, save._levelObjectifs["M1N4"]);
		Assert.Equal(3, save._totalCupcakes);
		Assert.Equal(5, save._maxLevelUnlocked);
		Assert.Equal(125, save._personalHighScoreOftheLevel[4]);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Win_WithoutObjective1_NextLevelOnlyIfSavedBefore_NothingUnlocked(bool savedBefore)
	{
		Load("M1N4");
		// The level is already the highest unlocked; without objective 1 met in this run it stays
		// at 4.
		SaveManager.singleton._maxLevelUnlocked = 4;
		SaveManager.singleton._levelObjectifs["M1N4"][0] = savedBefore;
		Taps(1);
		// Ending right after the start meets no objective in this run, so only the saved flag
		// decides Next Level and the first star.
		R.get.main.EndLevel();
		World.Run("wait 2");

		Assert.Equal(savedBefore, World.Active("ObjectivesPanel/NextLevel"));
		Assert.Equal(!savedBefore, World.Active("ObjectivesPanel/Home"));
		Assert.Equal(savedBefore, World.Active(Star(1)));
		Assert.Equal(4, SaveManager.singleton._maxLevelUnlocked);
		Assert.Equal(savedBefore, SaveManager.singleton._levelObjectifs["M1N4"][0]);
	}

	[Fact]
	public void Win_NewStarsComeOneByOne_SavedStarAtOnce()
	{
		Load("M1N4");
		// Objective 3 is saved beforehand; 3 cupcakes and 100 points then meet objectives 1 and 2
		// in this run.
		SaveManager.singleton._levelObjectifs["M1N4"][2] = true;
		Taps(1);
		R.get.main.totalCupcake = 3;
		R.get.main.hiddenScore = 100;
		World.Run("wait 0.1");
		R.get.main.EndLevel();
		// Read while a tweener started by EndLevel (0.3 s) would still be mid-way.
		World.Run("wait 0.1");
		// 0.1 s after EndLevel the new stars are still hidden, while the saved third star already
		// has full alpha and scale.
		Assert.Equal(new bool[] { false, false, true }, new bool[] { World.Active(Star(1)), World.Active(Star(2)), World.Active(Star(3)) });
		Assert.Equal(1f, World.Find(Star(3)).GetComponent<UIWidget>().alpha);
		Assert.Equal(Vector3.one, World.Find(Star(3)).transform.localScale);
		// By 0.9 s star 1 is active and part way into its fade while star 2 is still hidden; 0.5 s
		// later star 2 shows.
		World.Run("wait 0.8");
		Assert.True(World.Active(Star(1)));
		// The new star fades and scales in.
		Assert.InRange(World.Find(Star(1)).GetComponent<UIWidget>().alpha, 0.1f, 0.9f);
		Assert.InRange(World.Find(Star(1)).transform.localScale.x, 0.1f, 0.9f);
		Assert.False(World.Active(Star(2)));
		World.Run("wait 0.5");
		Assert.True(World.Active(Star(2)));
	}

	[Theory]
	[InlineData(500, 500)]
	[InlineData(100, 125)]
	public void Win_SavedHighScoreOnlyRaised_BestOfLeaderboardShown(int saved, int after)
	{
		Load("M1N4");
		SaveManager.singleton._personalHighScoreOftheLevel[4] = saved;
		// A score of 900 already on the leaderboard beats this run's 125.
		Social.ReportScore(900, "LEADERBOARD_ID_M1N4", null);
		WinRide();
		// The saved best is raised only when 125 beats it: 500 stays, 100 becomes 125; the label
		// shows the leaderboard's 900 either way.
		Assert.Equal(after, SaveManager.singleton._personalHighScoreOftheLevel[4]);
		Assert.Equal("900", World.Text("ScorePanel/HighScoreLabel"));
	}

	// ---- Crash ----

	[Fact]
	public void Crash_GameOverScreen_TearsAndSounds_NoScorePosted()
	{
		Load("M1N4");
		// The second objective is saved before the crash, so its star alone lights on the game
		// over screen.
		SaveManager.singleton._levelObjectifs["M1N4"][1] = true;
		GameObject tears = World.Find("InformationContainer").GetComponent<PersonalisationInformation>()._tearsGameObject;
		Assert.False(tears.GetComponent<ParticleSystem>().isPlaying);
		// Start and two pushes, then no jump: within 6 s the rider crashes.
		Taps(3);
		World.Run("wait 6");

		Assert.False(R.get.main.onPlay);
		Assert.Equal("Game over", World.Text("EndLevelUI/TypeOfMenuName"));
		Assert.Equal("0", World.Text("ScorePanel/Label"));
		Assert.Equal("0", World.Text("Cupcakes/Label"));
		Assert.Equal(((int)R.get.main.timerLevel).ToString(), World.Text("Timer/Label"));
		Assert.False(World.Active("ObjectivesPanel/NextLevel"));
		Assert.True(World.Active("ObjectivesPanel/Replay"));
		Assert.True(World.Active("ObjectivesPanel/Home"));
		Assert.Equal(new bool[] { false, true, false }, new bool[] { World.Active(Star(1)), World.Active(Star(2)), World.Active(Star(3)) });
		Assert.True(tears.GetComponent<ParticleSystem>().isPlaying);
		// The tears are detached from their parent when they start.
		Assert.Null(tears.transform.parent);
		List<string> sounds = Played(R.get._soundManager._source);
		int crash = sounds.IndexOf("_crash");
		// The crash sound must come before the game over sound.
		Assert.True(crash >= 0 && sounds.IndexOf("_gameOver") > crash, string.Join(" ", sounds));
		// Nothing is posted to the leaderboard, and no cupcakes are added to the save.
		Assert.Empty(World.Scores("LEADERBOARD_ID_M1N4"));
		Assert.Equal(0, SaveManager.singleton._totalCupcakes);
	}

	// ---- Pause ----

	[Fact]
	public void Pause_StopsTimeAndMutes_IgnoresTheRider_ResumesAtFixedVolumes()
	{
		Load("M1N4");
		Taps(2);
		World.Run("wait 0.5", "click HUD/Pause");
		SoundManagerInGame sound = R.get._soundManager;
		AudioSource music = World.Find("InformationContainer").GetComponent<MusicSound>()._source;
		AudioSource[] sources = { sound._source, sound._sourceGrind, sound._sourceGroundRolling, sound._sourceUpdateScore };
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, music.volume);
		Assert.All(sources, s => Assert.Equal(0f, s.volume));
		Assert.True(World.Active("PauseMenuHUD"));
		Assert.False(World.Active("UI Root/HUD"));
		float x = R.get.player.transform.position.x, timer = R.get.main.timerLevel, speed = R.get.player.speedHorizontal;
		// Taps and a jump while paused must change neither the position, the timer nor the speed.
		Taps(3);
		World.Run(Right, "wait 0.3", RightUp, "wait 1");
		Assert.Equal(x, R.get.player.transform.position.x);
		Assert.Equal(timer, R.get.main.timerLevel);
		Assert.Equal(speed, R.get.player.speedHorizontal);

		// On resume the music returns at 0.25 and each effect source at 0.75, whatever they were
		// before; 0.5 s later the rider has moved on along the ground.
		World.Run("click PauseMenuHUD/Resume", "wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.25f, music.volume);
		Assert.All(sources, s => Assert.Equal(0.75f, s.volume));
		Assert.False(World.Active("PauseMenuHUD"));
		Assert.True(World.Active("UI Root/HUD"));
		Assert.True(R.get.player.transform.position.x > x + 1f);
		Assert.Equal(0f, R.get.player.transform.position.y);
		Assert.True(R.get.main.timerLevel > timer + 0.4f);

		// Paused again, then Replay, then paused in the new level and home: the music plays at the
		// volume the resume sets; the level chosen next on the map is dressed.
		World.Run("click HUD/Pause", "click PauseMenuHUD/Replay", "wait 0.5");
		// The replayed level starts with the music at the resume volume, and the volume stays so
		// after going home.
		Assert.Equal(0.25f, music.volume);
		World.Run("wait 1.5");
		Taps(1);
		World.Run("click HUD/Pause", "click PauseMenuHUD/Home", "wait 0.2");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(0.25f, music.volume);
		World.Run("click Level01/Level01", "click Score/Play", "wait 0.2");
		// The rider is dressed only once in a level started from the map after this sequence.
		Assert.Single(EngineHost.FindPaths("Player/Angelo(Clone)", true));
	}

	// ---- After a level ----

	[Theory]
	[InlineData("NextLevel", "ReplayWin", "LevelSelection", 5)]
	[InlineData("ReplayWin", "NextLevel", "M1N4", 4)]
	[InlineData("Home", "Replay", "LevelSelection", 4)]
	public void AfterLevel_FirstButtonLoadsOnce(string first, string then, string scene, int levelID)
	{
		Load("M1N4");
		// With objective 1 met, Next Level and its replay; without, Home and the other replay.
		SaveManager.singleton._levelObjectifs["M1N4"][0] = first != "Home";
		Taps(1);
		R old = R.get;
		// Ending right away leaves the saved objective 1 as the only thing that decides which
		// buttons show.
		R.get.main.EndLevel();
		World.Run("wait 1");
		Assert.Equal(first != "Home", World.Active("ObjectivesPanel/NextLevel") && World.Active("ObjectivesPanel/ReplayWin"));
		Assert.Equal(first == "Home", World.Active("ObjectivesPanel/Home") && World.Active("ObjectivesPanel/Replay"));
		// Both presses fall in one frame, and only the first may act, so the scene and level ID
		// follow it: 5 after Next Level, 4 after a replay or Home.
		Press("ObjectivesPanel/" + first);
		Press("ObjectivesPanel/" + then);
		World.Run("wait 0.5");

		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(levelID, World.Find("InformationContainer").GetComponent<PersonalisationInformation>()._levelID);
		if (scene != "M1N4") return;
		// A replay must give a new R.get whose level has not ended.
		Assert.True(R.get != old && !R.get.main.hasEnded);
		// The new level is dressed once: the rider and the end screen's character.
		Assert.Single(EngineHost.FindPaths("Player/Angelo(Clone)", true));
		Assert.Single(EngineHost.FindPaths("WinnerAngelo/Angelo(Clone)", true));
	}

	[Fact]
	public void AfterLevel_ReplayFromID16_ReloadsThroughTheContentBundle()
	{
		Load("M2N1");
		SaveManager.singleton._levelObjectifs["M2N1"][0] = true;
		Taps(1);
		R.get.main.EndLevel();
		// The replay of M2N1 is given 2 s to load before the scene is checked.
		World.Run("wait 1", "click ObjectivesPanel/ReplayWin", "wait 2");
		Assert.Equal("M2N1", Application.loadedLevelName);
		Assert.False(R.get.main.hasEnded);
	}
}
