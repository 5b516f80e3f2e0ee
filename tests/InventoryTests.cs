using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Job 15, the inventory ("Selection") opened from the map's buttons, and job 19, buying the
/// complete game. A carousel takes a tap only when the release follows the press quickly, and a
/// new press restarts its window: taps are kept 0.3 s apart.
/// </summary>
public class InventoryTests
{
	static readonly string[] Panels = { "PanelChars", "PanelHats", "PanelSkates", "PanelTricks" };

	static AllUnlockableElements Unlocks
	{
		get { return SaveManager.singleton.GetComponent<AllUnlockableElements>(); }
	}

	static PersonalisationInformation Info
	{
		get { return SaveManager.singleton.GetComponent<PersonalisationInformation>(); }
	}

	/// <summary>The map, with these unlocks added, then the inventory through the map's button.</summary>
	static void Open(string button, string character = null, string trick = null)
	{
		World.Start("LevelSelection");
		if (character != null) Unlocks._unlockedCharacters.Add(character);
		if (trick != null) Unlocks._unlockedTricks.Add(trick);
		World.Run("click MenuPrincipal " + button, "wait 0.1");
		Assert.Equal("Selection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("GoToInventoryChars", "PanelChars")]
	[InlineData("GoToInventoryHats", "PanelHats")]
	[InlineData("GoToInventorySkates", "PanelSkates")]
	[InlineData("GoToInventoryTricks", "PanelTricks")]
	public void MapButtonOpensTheChosenTab(string button, string panel)
	{
		Open(button);
		foreach (string p in Panels) Assert.Equal(p == panel, World.Find(p).activeSelf);
	}

	[Fact]
	public void TapOnUnlockedCharacterSelectsItAndSaves()
	{
		Open("GoToInventoryChars", character: "Lola");
		InstantiateCarousselChars carousel = World.Find("PanelChars").GetComponent<InstantiateCarousselChars>();
		int angelo = System.Array.FindIndex(carousel._chars, c => c.name == "Angelo");
		int lola = System.Array.FindIndex(carousel._chars, c => c.name == "Lola");
		Assert.Equal(1f, carousel._charsSelector[angelo].GetComponent<UISprite>().alpha);

		World.Run("tap PanelChars/CharactersContainer/Gilbert", "wait 0.3");
		Assert.Equal("Angelo", Info._playerSelectedPath);

		World.Run("tap PanelChars/CharactersContainer/Lola", "wait 0.3");
		Assert.Equal("Lola", Info._playerSelectedPath);
		Assert.Equal("Lola", SaveTests.Saved().scriptActualInfoPlayerSelPath);
		Assert.Equal(0f, carousel._charsSelector[angelo].GetComponent<UISprite>().alpha);
		Assert.Equal(1f, carousel._charsSelector[lola].GetComponent<UISprite>().alpha);
		Assert.Contains("selection", carousel._source.played.Select(c => c.name));
	}

	[Fact]
	public void TricksToggleButNeverFewerThanOne()
	{
		Open("GoToInventoryChars", trick: "Spin");
		World.Run("click SelectionMenu ChooseTricks");
		string[] taps = { "Kickflip", "Bomb", "Spin", "Kickflip", "Spin" };
		string[][] after = { new[] { "Kickflip" }, new[] { "Kickflip" }, new[] { "Kickflip", "Spin" }, new[] { "Spin" }, new[] { "Spin" } };
		for (int i = 0; i < taps.Length; i++)
		{
			World.Run("tap PanelTricks/TricksContainer/" + taps[i], "wait 0.3");
			Assert.Equal(after[i], Info._listOfTricksSelected.Select(t => t._trickName));
		}
		Assert.Equal(new[] { "Spin" }, SaveTests.Saved().listOfTricksSelected.Select(t => t._trickName));
	}

	[Fact]
	public void PadlockStartsThePurchaseWhichAnswersUnpaid()
	{
		Open("GoToInventoryChars");
		string output = World.Output("tap PanelChars/CadenasContainer/Cadenas(Clone)", "wait 0.3");
		Assert.Contains("declined (unpaid)", output);
		Assert.Contains("selection_locked", World.Find("PanelChars").GetComponent<InstantiateCarousselChars>()._source.played.Select(c => c.name));
		Assert.Equal(15, Unlocks._lockedCharacters.Count);
		Assert.False(SaveManager.singleton._completeLevelUnlocked);
	}

	[Fact]
	public void BuyingTheCompleteGameUnlocksAllOnlyWhenPaid()
	{
		World.Start("LevelSelection");
		Purchaser purchaser = SaveManager.singleton.GetComponent<Purchaser>();
		World.Run("click MenuPrincipal UseBuyButton");
		purchaser.BuyTheCompleteGame();
		Assert.False(SaveManager.singleton._completeLevelUnlocked);
		Assert.Equal(1, SaveManager.singleton._maxLevelUnlocked);
		Assert.Equal(15, Unlocks._lockedCharacters.Count);

		StoreStandIn.pays = true;
		purchaser.BuyTheCompleteGame();
		AllUnlockableElements u = Unlocks;
		Assert.Empty(u._lockedCharacters.Concat(u._lockedHats).Concat(u._lockedSkates).Concat(u._lockedTricks));
		Assert.Equal(45, SaveManager.singleton._maxLevelUnlocked);
		SaveData saved = SaveTests.Saved();
		Assert.True(saved.completeLevelUnlocked);
		Assert.Equal(45, saved.maxLevelUnlocked);
		Assert.Equal(u._listOfHats.Count, saved._unlockedHats.Count);

		World.Run("click MenuPrincipal UnlockAllLevels", "wait 0.1");
		Assert.False(World.Find("MenuButtons/Loto").activeSelf);
		Assert.False(World.Find("MenuButtons/Buy").activeSelf);
		Assert.Equal("button_map", World.Sprite("Level45/Level45"));
	}

	[Fact]
	public void UnlockCheckLocksWhatIsNotListedByItsKey()
	{
		World.Start("LevelSelection");
		AllUnlockableElements u = Unlocks;
		u._unlockedCharacters = new System.Collections.Generic.List<string> { "Lola", "Lola" };
		u._unlockedSkates = new System.Collections.Generic.List<string> { "ClassicSkate", "hotDog" };
		u._unlockedTricks = new System.Collections.Generic.List<string> { "Spin", "1" };
		for (int i = 0; i < 2; i++)
		{
			u.DoUnlockCheck();
			Assert.Equal(15, u._lockedCharacters.Count);
			Assert.DoesNotContain("Lola", u._lockedCharacters);
			Assert.Contains("Angelo", u._lockedCharacters);
			Assert.Equal(22, u._lockedSkates.Count);
			Assert.Contains("skate", u._lockedSkates);
			Assert.False(u._listOfSkates.Single(s => s._itemName == "ClassicSkate")._itemUnlocked);
			Assert.True(u._listOfSkates.Single(s => s._itemPathName == "hotDog")._itemUnlocked);
			Assert.Equal(new[] { "Spin" }, u._listOfTricks.Where(t => t._trickUnlocked).Select(t => t._trickName));
			Assert.Equal(14, u._lockedTricks.Count);
		}
	}
}
