/*
 * Drives the lottery scene through scripted World commands and checks the cupcake cost, prizes,
 * saving, achievements, the Lola tutorial and the ad reward. Open edits the save, then reaches the
 * scene from the map. Each test sends "seed N" before a Go click so the draw is fixed. Cupcake
 * totals and counters change at the click itself. Prize text and alpha are read only after a wait
 * of 8 s, because the result popup stays hidden while the wheel turns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The lottery ("Loto") opened from the map's button, or with a free ticket from the map's
/// lottery popup (the Lola tutorial opens it by itself). A spin turns the wheel for 7 s before the
/// prize popup opens. With every kind still
/// locked the draw picks among {character, hat, board, trick, cupcakes, cupcakes}: seed 2 gives
/// 25 cupcakes, seeds 14, 3, 5 and 13 a character, a hat, a board and a trick.
/// </summary>
public class LotteryTests
{
	/// <summary>
	/// The first test clicks this twice in a row, yet only one spin is charged and counted, so a
	/// second click while the wheel turns starts nothing.
	/// </summary>
	const string Go = "click ButtonLoterie";

	/// <summary>The map with that many cupcakes, then the lottery: in the Lola tutorial (tuto 1) through
	/// the ticket of the popup that opens by itself, else (the tutorial done) through the map's button.</summary>
	static void Open(int cupcakes, int tuto = 2)
	{
		World.Start();
		// The save is edited after World.Start and before the map loads, so the map reads these
		// values.
		SaveManager.singleton._totalCupcakes = cupcakes;
		SaveManager.singleton._tutoGetLola = tuto;
		World.Load("LevelSelection");
		// The 2.5 s wait lets the map's lottery popup open by itself before its ticket is clicked
		// in the tutorial.
		World.Run("wait 2.5", tuto == 1 ? "click PopupLoterie/ButtonLoterie" : "click MenuButtons/Loto", "wait 0.1");
		Assert.Equal("Loto", Application.loadedLevelName);
	}

	/// <summary>
	/// In these checks an alpha of 0 means a widget is hidden and 1 means it is fully shown.
	/// </summary>
	static float Alpha(string path)
	{
		return World.Find(path).GetComponent<UIWidget>().alpha;
	}

	[Fact]
	public void SpinFromTheMapTakesAHundredGivesThePrizeAndSaves()
	{
		Open(250);
		Assert.Equal("250", World.Text("CupcakePanel/TotalCupcake"));
		// 250 - 100 for the spin + 25 from the seed-2 consolation = 175. The prize is already
		// credited before the popup shows, and the second Go adds no charge and no count.
		World.Run("seed 2", Go, Go);
		Assert.Equal(175, SaveManager.singleton._totalCupcakes);
		Assert.Equal(1, Achievement._lotteryCount);
		Assert.True(Social.reportedAchievements.ContainsKey(Achievement._achFirstTimeLottery));
		// The save file already holds the new total right after the spin.
		Assert.Equal(175, SaveTests.Saved().cupcakes);
		Assert.Equal(0f, Alpha("PopupResult/ResultBackground"));

		// Eight seconds covers the 7 s spin, after which the result popup becomes opaque.
		World.Run("wait 8");
		Assert.Equal(1f, Alpha("PopupResult/ResultBackground"));
		Assert.Equal("Consolation Prize", World.Text("PopupResult/ResultText"));
		Assert.Equal("x25", World.Text("PopupResult/ResultNumber"));
		Assert.Equal(1f, Alpha("PopupResult/ResultNumber"));
		Assert.Equal("175", World.Text("CupcakePanel/TotalCupcake"));
	}

	[Theory]
	[InlineData(99, 2, "100", false, 99)]
	[InlineData(100, 2, "100", true, 0)]
	[InlineData(50, 1, "Free", true, 50)]
	public void GoNeedsAHundredCupcakesOrAFreeTicket(int cupcakes, int tuto, string price, bool enabled, int after)
	{
		Open(cupcakes, tuto);
		// The free tutorial spin works without the free-ticket flag, which stays false in every
		// row.
		Assert.False(SaveManager.singleton.GetComponent<PersonalisationInformation>()._freeTicket);
		Assert.Equal(price, World.Text("PriceCont"));
		Assert.Equal(enabled, World.Find("ButtonLoterie").GetComponent<UIButton>().isEnabled);

		World.Run("seed 14", Go);
		Assert.Equal(after, SaveManager.singleton._totalCupcakes);
		// Seed 14 draws a character, so a paid spin leaves 0 and adds nothing back. A disabled
		// button leaves the total and the count untouched, and the free row keeps its 50.
		Assert.Equal(enabled ? 1 : 0, Achievement._lotteryCount);
	}

	[Theory]
	[InlineData(14, "Characters", "WonChar", "PanelChars")]
	[InlineData(3, "Hats", "WonHat", "PanelHats")]
	[InlineData(5, "Skates", "WonBoard", "PanelSkates")]
	[InlineData(13, "Tricks", "WonTrick", "PanelTricks")]
	public void DrawUnlocksALockedItemOfEachKindAndLinksToItsTab(int seed, string kind, string text, string panel)
	{
		Open(100);
		// The list is copied so that the later difference is not taken against the same list
		// object.
		List<string> before = Unlocked(World.Unlocks, kind).ToList();
		World.Run("seed " + seed, Go, "wait 8");

		// Single requires exactly one newly unlocked item of that kind.
		string won = Unlocked(World.Unlocks, kind).Except(before).Single();
		Assert.Contains(won, Unlocked(SaveTests.Saved(), kind));
		Assert.DoesNotContain(won, Locked(kind));
		Assert.Equal(Lang.Get(text), World.Text("PopupResult/ResultText"));
		Assert.Equal(Lang.Get(Name(kind, won)), World.Text("PopupResult/ResultName"));

		// The link button opens the Selection scene with only the won kind's tab active.
		World.Run("click PopupResult/ButtonLink", "wait 0.1");
		Assert.Equal("Selection", Application.loadedLevelName);
		foreach (string p in new[] { "PanelChars", "PanelHats", "PanelSkates", "PanelTricks" })
			Assert.Equal(p == panel, World.Find(p).activeSelf);
	}

	/// <summary>
	/// Any kind string other than the three named ones falls through to tricks, here and in the two
	/// helpers below.
	/// </summary>
	static List<string> Unlocked(AllUnlockableElements u, string kind)
	{
		return kind == "Characters" ? u._unlockedCharacters : kind == "Hats" ? u._unlockedHats : kind == "Skates" ? u._unlockedSkates : u._unlockedTricks;
	}

	static List<string> Unlocked(SaveData d, string kind)
	{
		return kind == "Characters" ? d._unlockedCharacters : kind == "Hats" ? d._unlockedHats : kind == "Skates" ? d._unlockedSkates : d._unlockedTricks;
	}

	static List<string> Locked(string kind)
	{
		AllUnlockableElements u = World.Unlocks;
		return kind == "Characters" ? u._lockedCharacters : kind == "Hats" ? u._lockedHats : kind == "Skates" ? u._lockedSkates : u._lockedTricks;
	}

	/// <summary>
	/// Tricks show their key itself. The other kinds map the saved path name to the item's display
	/// name, and Single throws if that key is absent or repeated.
	/// </summary>
	static string Name(string kind, string key)
	{
		AllUnlockableElements u = World.Unlocks;
		if (kind == "Tricks") return key;
		List<AllUnlockableElements.ItemUnlockable> list = kind == "Characters" ? u._listOfCharacters : kind == "Hats" ? u._listOfHats : u._listOfSkates;
		return list.Single(i => i._itemPathName == key)._itemName;
	}

	[Fact]
	public void WithNothingLeftToUnlockEverySpinPaysCupcakes()
	{
		Open(1000);
		AllUnlockableElements u = World.Unlocks;
		// Unlocking every item of every list, followed by DoUnlockCheck, leaves the draw nothing
		// to give but cupcakes.
		u._unlockedCharacters = u._listOfCharacters.Select(i => i._itemPathName).ToList();
		u._unlockedHats = u._listOfHats.Select(i => i._itemPathName).ToList();
		u._unlockedSkates = u._listOfSkates.Select(i => i._itemPathName).ToList();
		u._unlockedTricks = u._listOfTricks.Select(t => t._trickName).ToList();
		u.DoUnlockCheck();
		foreach (int seed in new[] { 14, 3, 5, 13 })
		{
			int before = SaveManager.singleton._totalCupcakes;
			// The scene is reloaded for each seed so every spin starts fresh, with the total read
			// before the reload.
			World.Load("Loto");
			World.Run("wait 0.1", "seed " + seed, Go);
			Assert.Equal("Consolation Prize", World.Text("PopupResult/ResultText"));
			// Adding back the 100 paid gives the payout: a 25 payout yields -75 + 100 = 25, and
			// the range allows up to 100.
			Assert.InRange(SaveManager.singleton._totalCupcakes - before + 100, 25, 100);
		}
	}

	[Fact]
	public void LolaTutorialFirstSpinGivesLola()
	{
		Open(100, tuto: 1);
		// The home button stays hidden until the tutorial spin ends.
		Assert.False(World.Find("ButtonHome").activeSelf);
		// Outside the tutorial seed 2 gives cupcakes; here the first spin gives Lola instead.
		World.Run("seed 2", Go, "wait 0.1");

		Assert.Contains("Lola", World.Unlocks._unlockedCharacters);
		Assert.Equal("Lola", World.Text("PopupResult/ResultName"));
		// The tutorial step moves from 1 to 2, both in memory and in the save.
		Assert.Equal(2, SaveManager.singleton._tutoGetLola);
		SaveData saved = SaveTests.Saved();
		Assert.Equal(2, saved.tutoGetLola);
		Assert.Contains("Lola", saved._unlockedCharacters);
		Assert.True(World.Find("ButtonHome").activeSelf);
	}

	[Theory]
	[InlineData(true, ShowResult.Finished, true)]
	[InlineData(true, ShowResult.Skipped, false)]
	[InlineData(false, ShowResult.Finished, false)]
	public void VideoOfferAfterCupcakesGivesAFreeSpinOnlyForAFinishedAd(bool ready, ShowResult result, bool free)
	{
		Open(100);
		// 100 - 100 + 25 leaves 25 cupcakes, too few for another paid spin. Continue then leads to
		// the video offer.
		World.Run("seed 2", Go, "wait 8", "click PopupResult/ButtonContinue", "wait 1.5");
		Assert.Equal(Lang.Get("PopupFair"), World.Text("PopupVideo/TextVideo"));
		Assert.Equal(1f, Alpha("PopupVideo/ButtonVideo"));

		// The stand-in's ad is ready and finishes unless the row says otherwise.
		if (!ready) AdStandIn.ready = false;
		if (result != ShowResult.Finished) AdStandIn.result = result;
		World.Run("click PopupVideo/ButtonVideo", "wait 1");
		// The video button fades out whether or not a spin was granted.
		Assert.Equal(0f, Alpha("PopupVideo/ButtonVideo"));
		// Only an ad that is ready and finishes makes the next spin free. Otherwise the price
		// returns to 100 and the button is disabled.
		Assert.Equal(free ? "Free" : "100", World.Text("PriceCont"));
		Assert.Equal(free, World.Find("ButtonLoterie").GetComponent<UIButton>().isEnabled);
		World.Run("seed 14", Go);
		Assert.Equal(free ? 2 : 1, Achievement._lotteryCount);
		// Seed 14 draws a character, so the total stays at 25 in every row, whether the spin was
		// free or never started.
		Assert.Equal(25, SaveManager.singleton._totalCupcakes);
	}
}
