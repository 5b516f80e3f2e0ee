/*
 * Drives the inventory scene through the World command harness and checks what the game keeps
 * afterwards. Open starts the map, lets a test add unlocks before the scene is opened, and clicks
 * into the inventory. Bring turns a path into finger drags measured with OnScreen, and F writes
 * the coordinates into the touch commands. Tests read the live selection from the
 * PersonalisationInformation on SaveManager.singleton, the saved copy through SaveTests.Saved, and
 * the lock lists through World.Unlocks. Purchases go through StoreStandIn, which the tests expect
 * to decline until its pays flag is set.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The inventory ("Selection") opened from the map's Inventory button, and buying the
/// complete game. Each carousel shows three models at a time: a drag that starts on a model or a
/// padlock scrolls it. A carousel takes a tap only when the release follows the press quickly, and a
/// new press restarts its window: taps are kept 0.3 s apart.
/// </summary>
public class InventoryTests
{
	/// <summary>
	/// Every tab panel of the inventory, checked together so that exactly one is active after a
	/// switch.
	/// </summary>
	static readonly string[] Panels = { "PanelChars", "PanelHats", "PanelSkates", "PanelTricks" };

	static PersonalisationInformation Info
	{
		get { return SaveManager.singleton.GetComponent<PersonalisationInformation>(); }
	}

	/// <summary>The map, with these unlocks added, then the inventory through that map button; returns the log.</summary>
	static string Open(Action<AllUnlockableElements> unlock = null, string button = "Inventory")
	{
		World.Start("LevelSelection");
		// Runs after the map has started and before the inventory opens, so the added unlocks are
		// already in place when that scene loads.
		if (unlock != null) unlock(World.Unlocks);
		// The 0.1 s wait gives the scene change time to happen; the returned log holds the output
		// of both commands.
		string log = World.Output("click MenuButtons/" + button, "wait 0.1");
		Assert.Equal("Selection", Application.loadedLevelName);
		return log;
	}

	static Vector3 OnScreen(GameObject go)
	{
		Collider box = go.GetComponent<Collider>();
		// A model with an enabled collider is aimed at the collider's centre, otherwise at its
		// transform position; the main camera turns either into pixel coordinates.
		return Camera.main.WorldToScreenPoint(box != null && box.enabled ? box.bounds.center : go.transform.position);
	}

	static string F(float f)
	{
		// Invariant culture with at most one decimal, so 640 gives "640" and 123.45 gives "123.5"
		// with a dot on any machine locale.
		return f.ToString("0.#", CultureInfo.InvariantCulture);
	}

	/// <summary>Drags the carousel with a finger, from a model or padlock on screen, until the object at
	/// path is well inside the screen.</summary>
	static void Bring(string path)
	{
		// At most 40 drags are made; if the object is still outside after them, Bring returns
		// without failing.
		for (int i = 0; i < 40; i++)
		{
			float x = OnScreen(World.Find(path)).x;
			// Inside means between 200 and 1080 of the 1280-pixel width, a 200 px margin on each
			// side.
			if (x > 200f && x < 1080f) return;
			// Each drag aims the object at the screen centre, 640, but moves at most 600 px: an
			// object at x 1500 gives 640 - 1500 = -860, clamped to -600, so the finger moves 600
			// px left and the loop measures again.
			float move = Math.Clamp(640f - x, -600f, 600f);
			// From the draggable object on screen farthest on the side the finger leaves.
			Vector3 from = EngineHost.AllObjects
				.Where(g => g.activeInHierarchy && g.GetComponent<UIDragScrollView>() != null && g.GetComponent<Collider>() != null && g.GetComponent<Collider>().enabled)
				.Select(OnScreen).Where(p => p.x > 50f && p.x < 1230f).OrderBy(p => move < 0f ? -p.x : p.x).First();
			World.Run("touch " + F(from.x) + " " + F(from.y) + " began");
			// Six moves of a sixth of the distance each, 100 px per step for a 600 px drag.
			for (int k = 1; k <= 6; k++) World.Run("touch " + F(from.x + move * k / 6f) + " " + F(from.y) + " moved");
			// The 0.3 s wait keeps the next press outside this drag's tap window.
			World.Run("touch " + F(from.x + move) + " " + F(from.y) + " ended", "wait 0.3");
		}
	}

	[Theory]
	[InlineData("Inventory", null, "PanelChars")]
	[InlineData("InventoryHats", null, "PanelHats")]
	[InlineData("Inventory", "Hats", "PanelHats")]
	[InlineData("Inventory", "Skates", "PanelSkates")]
	[InlineData("Inventory", "Tricks", "PanelTricks")]
	public void InventoryOpensAtItsMapButtonsTab_TabButtonsSwitch(string button, string tab, string panel)
	{
		string log = Open(null, button);
		// The log should name EcranDeSelection exactly once, so one button press loads the scene
		// only once.
		Assert.Single(Regex.Matches(log, "EcranDeSelection"));
		if (tab != null) World.Run("click PannelButtons/" + tab);
		// Each panel's active flag must equal whether it is the expected one, so exactly one panel
		// shows.
		foreach (string p in Panels) Assert.Equal(p == panel, World.Find(p).activeSelf);
	}

	[Fact]
	public void ADragScrollsTheCarousel_ATapThatDoesNotMoveSelects()
	{
		// Tracy is unlocked so that a tap on it can change the selection, which starts at Angelo.
		Open(u => u._unlockedCharacters.Add("Tracy"));
		Vector3 tracy = OnScreen(World.Find("CharactersContainer/Tracy"));
		// A 250 px drag released 0.2 s after its last move: it scrolls, and because the release
		// does not follow the press quickly it must not select.
		World.Run("touch " + F(tracy.x) + " " + F(tracy.y) + " began", "touch " + F(tracy.x - 100f) + " " + F(tracy.y) + " moved",
			"touch " + F(tracy.x - 250f) + " " + F(tracy.y) + " moved", "wait 0.2", "touch " + F(tracy.x - 250f) + " " + F(tracy.y) + " ended", "wait 0.3");
		Assert.Equal("Angelo", Info._playerSelectedPath);

		World.Run("tap CharactersContainer/Tracy", "wait 0.3");
		Assert.Equal("Tracy", Info._playerSelectedPath);
		InstantiateCarousselChars carousel = World.Find("PanelChars").GetComponent<InstantiateCarousselChars>();
		// Only Tracy's selector sprite is fully opaque; every other character's selector is below
		// alpha 1.
		Assert.Equal(new[] { "Tracy" }, Enumerable.Range(0, carousel._chars.Length)
			.Where(i => carousel._charsSelector[i].GetComponent<UISprite>().alpha == 1f).Select(i => carousel._chars[i].name));
		Assert.Contains("selection", carousel._source.played.Select(c => c.name));
	}

	[Theory]
	[InlineData("Hats", "PanelHats/HatsContainer/", "Casserole_hat", "No_hat")]
	[InlineData("Skates", "PanelSkates/SkatesContainer/", "silver_surf", "skate")]
	public void DragToTheLastModel_SelectIt_WornInTheNextLevel(string tab, string container, string first, string last)
	{
		// The first model goes into both unlock lists, so the same setup serves the hat row and
		// the skate row.
		Open(u => { u._unlockedHats.Add(first); u._unlockedSkates.Add(first); });
		// chosen reads the live selection and saved the saved copy, each picked per tab so the
		// rest of the test is shared.
		Func<string> chosen = tab == "Hats" ? () => Info._hatSelectedPath : () => Info._skateSelectedPath;
		Func<SaveData, string> saved = tab == "Hats" ? d => d.scriptActualInfoHatSelPath : d => d.scriptActualInfoSkateSelPath;
		World.Run("click PannelButtons/" + tab, "wait 0.1");
		Bring(container + first);
		World.Run("tap " + container + first, "wait 0.3");
		Assert.Equal(first, chosen());
		Assert.Equal(first, saved(SaveTests.Saved()));

		// The last model needs more drags, since each drag brings it at most 600 px nearer the
		// centre.
		Bring(container + last);
		World.Run("tap " + container + last, "wait 0.3");
		Assert.Equal(last, chosen());
		Assert.Equal(last, saved(SaveTests.Saved()));

		// Home, the first level's button and Play lead into M1N1, where the rider should wear the
		// last choice and not the first.
		World.Run("click Home", "wait 0.1", "click Level01/Level01", "click Score/Play", "wait 0.2");
		Assert.Equal("M1N1", Application.loadedLevelName);
		Assert.NotNull(World.Find("Player/" + last + "(Clone)"));
		Assert.Null(World.Find("Player/" + first + "(Clone)"));
	}

	[Fact]
	public void TricksToggleButNeverFewerThanOne()
	{
		Open(u => u._unlockedTricks.Add("Spin"));
		World.Run("click PannelButtons/Tricks", "wait 0.1");
		// Trace: Kickflip is the only trick, so its tap keeps it; Bomb leaves the list as it is;
		// Spin is added; Kickflip is removed, leaving Spin; Spin is then the last one and stays.
		string[] taps = { "Kickflip", "Bomb", "Spin", "Kickflip", "Spin" };
		string[][] after = { new[] { "Kickflip" }, new[] { "Kickflip" }, new[] { "Kickflip", "Spin" }, new[] { "Spin" }, new[] { "Spin" } };
		for (int i = 0; i < taps.Length; i++)
		{
			Bring("PanelTricks/TricksContainer/" + taps[i]);
			World.Run("tap PanelTricks/TricksContainer/" + taps[i], "wait 0.3");
			Assert.Equal(after[i], Info._listOfTricksSelected.Select(t => t._trickName));
		}
		Assert.Equal(new[] { "Spin" }, SaveTests.Saved().listOfTricksSelected.Select(t => t._trickName));
	}

	[Fact]
	public void PadlockStartsThePurchaseWhichAnswersUnpaid()
	{
		Open();
		// The padlock tap goes to the store, whose output should report the unpaid decline.
		string output = World.Output("tap PanelChars/CadenasContainer/Cadenas(Clone)", "wait 0.3");
		Assert.Contains("declined (unpaid)", output);
		Assert.Contains("selection_locked", World.Find("PanelChars").GetComponent<InstantiateCarousselChars>()._source.played.Select(c => c.name));
		// The declined purchase unlocks nothing: 15 characters stay locked and the complete game
		// stays off.
		Assert.Equal(15, World.Unlocks._lockedCharacters.Count);
		Assert.False(SaveManager.singleton._completeLevelUnlocked);
	}

	[Fact]
	public void BuyingTheCompleteGameUnlocksAllOnlyWhenPaid()
	{
		World.Start("LevelSelection");
		string log = World.Output("wait 0.1", "click MenuButtons/Buy", "click Level02/Level02");
		// Both the Buy button and the locked Level02 button start a purchase, so the log holds two
		// declines.
		Assert.Equal(2, Regex.Matches(log, "declined \\(unpaid\\)").Count);
		Assert.False(SaveManager.singleton._completeLevelUnlocked);
		Assert.Equal(1, SaveManager.singleton._maxLevelUnlocked);
		Assert.Equal(15, World.Unlocks._lockedCharacters.Count);
		Assert.Equal("button_map_locked", World.Sprite("Level02/Level02"));

		// The test's own paid answer, through the locked level button: the map comes back open.
		StoreStandIn.pays = true;
		// With pays set, the same locked button's purchase succeeds, and the 0.1 s wait lets the
		// map refresh.
		World.Run("click Level02/Level02", "wait 0.1");
		AllUnlockableElements u = World.Unlocks;
		Assert.Empty(u._lockedCharacters.Concat(u._lockedHats).Concat(u._lockedSkates).Concat(u._lockedTricks));
		Assert.Equal(45, SaveManager.singleton._maxLevelUnlocked);
		SaveData saved = SaveTests.Saved();
		Assert.True(saved.completeLevelUnlocked);
		Assert.Equal(45, saved.maxLevelUnlocked);
		// As many hats are saved as unlocked as there are hats in the list, that is, every hat.
		Assert.Equal(u._listOfHats.Count, saved._unlockedHats.Count);
		Assert.False(World.Find("MenuButtons/Loto").activeSelf);
		Assert.False(World.Find("MenuButtons/Buy").activeSelf);
		Assert.Equal("button_map", World.Sprite("Level45/Level45"));
		// Once bought, a level button no longer starts a purchase and opens its level panel, named
		// Level 2, instead.
		Assert.DoesNotContain("Purchasing", World.Output("click Level02/Level02"));
		Assert.Equal("Level 2", World.Text("ExtraScreen/LevelName/Label"));
	}

	[Fact]
	public void UnlockCheckLocksWhatIsNotListedByItsKey()
	{
		World.Start("LevelSelection");
		AllUnlockableElements u = World.Unlocks;
		// Lola twice, one skate given by its _itemName and one by its _itemPathName, and a trick
		// name that matches no trick.
		u._unlockedCharacters = new System.Collections.Generic.List<string> { "Lola", "Lola" };
		u._unlockedSkates = new System.Collections.Generic.List<string> { "ClassicSkate", "hotDog" };
		u._unlockedTricks = new System.Collections.Generic.List<string> { "Spin", "1" };
		// Run twice: a second check must give the same counts, so it neither adds duplicates to
		// the locked lists nor unlocks more.
		for (int i = 0; i < 2; i++)
		{
			u.DoUnlockCheck();
			// The duplicate Lola counts once: Lola is unlocked and 15 others stay locked, Angelo
			// among them.
			Assert.Equal(15, u._lockedCharacters.Count);
			Assert.DoesNotContain("Lola", u._lockedCharacters);
			Assert.Contains("Angelo", u._lockedCharacters);
			Assert.Equal(22, u._lockedSkates.Count);
			Assert.Contains("skate", u._lockedSkates);
			// Only the _itemPathName unlocks: ClassicSkate, given by its _itemName, stays locked,
			// while hotDog is unlocked.
			Assert.False(u._listOfSkates.Single(s => s._itemName == "ClassicSkate")._itemUnlocked);
			Assert.True(u._listOfSkates.Single(s => s._itemPathName == "hotDog")._itemUnlocked);
			// The trick "1" matches nothing and is ignored; Spin alone is unlocked and 14 stay
			// locked.
			Assert.Equal(new[] { "Spin" }, u._listOfTricks.Where(t => t._trickUnlocked).Select(t => t._trickName));
			Assert.Equal(14, u._lockedTricks.Count);
		}
	}
}
