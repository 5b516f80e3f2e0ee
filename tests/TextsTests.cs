using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The texts in the current language (read from the lottery's header, whose label holds
/// the key "Loterie" until the screen starts) and U's formatting helpers.
/// </summary>
public class TextsTests
{
	[Theory]
	[InlineData("en", "Fair")]
	[InlineData("fr", "Loterie")]
	[InlineData("de", "Ich bin ein Berliner")]
	[InlineData("es", "Fair")]
	public void HeaderIsInTheCurrentLanguage(string lang, string header)
	{
		World.Start("Loto");
		Lang.currentLang = lang;
		World.Load("Loto");
		World.Run("wait 0.1");
		Assert.Equal(header, World.Text("Header/Label"));
	}

	[Fact]
	public void HatNamesInGerman()
	{
		World.Start("LevelSelection");
		World.Unlocks._unlockedHats.Add("Casserole_hat");
		Lang.currentLang = "de";
		World.Run("click MenuButtons/InventoryHats", "wait 0.1");
		Assert.Equal("Pan It Up", World.Find("PanelHats/NamesContainer").transform.GetChild(0).GetComponent<UILabel>().text);
	}

	[Theory]
	[InlineData(75.456f, "1:15:45")]
	[InlineData(5.2f, "05:20")]
	public void FormatSecondsAsDocumented(float seconds, string shown)
	{
		Assert.Equal(shown, U.FormatSeconds(seconds));
	}

	[Fact]
	public void HexToColorReadsRgbAndOptionalAlpha()
	{
		Assert.Equal("RGBA(255, 128, 0, 255)", ((Color32)U.HexToColor("#FF8000")).ToString());
		Assert.Equal("RGBA(17, 34, 51, 68)", ((Color32)U.HexToColor("0x11223344")).ToString());
		Assert.ThrowsAny<ArgumentException>(() => U.HexToColor("#FFF"));
	}
}
