#pragma warning disable SYSLIB0011, SYSLIB0051
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>
/// The save file read at launch by the InformationContainer and written by
/// SaveManager.SaveGame, and the binder that refuses foreign types.
/// </summary>
public class SaveTests
{
	/// <summary>Launches the game on a save folder holding these bytes (none: no file).</summary>
	internal static void Launch(byte[] save, string scene = "LogoOnApplicationStart")
	{
		// The folder is made before World.Start so the file can be written into it first. With
		// keepSave true and SaveDir already set, World.Start reuses this folder rather than making
		// another.
		World.SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(World.SaveDir);
		// A null save leaves the folder empty, which is the no-file case.
		if (save != null) File.WriteAllBytes(World.SaveDir + SaveManager.SAVE_FILE, save);
		World.Start(scene, keepSave: true);
		// Gives the launch scripts a tenth of a second of game time to read the save.
		World.Run("wait 0.1");
	}

	internal static SaveData Saved()
	{
		return SaveData.FromBytes(File.ReadAllBytes(World.SaveDir + SaveManager.SAVE_FILE));
	}

	/// <summary>
	/// PersonalisationInformation and AllUnlockableElements are fetched from the object that holds
	/// SaveManager.singleton.
	/// </summary>
	static T Info<T>() where T : Component
	{
		return SaveManager.singleton.GetComponent<T>();
	}

	[Fact]
	public void LaunchReadsTheSaveIntoItsOwnersAndKeepsOneContainer()
	{
		// The values differ from a new game's (0 cupcakes, level 1, music on, Angelo, "en"), so
		// each matching assert shows the value came from the file.
		SaveData data = new SaveData
		{
			cupcakes = 321, maxLevelUnlocked = 7, tutoGetLola = 2, langSelected = "fr", enableMusic = false, enableFX = true,
			levelObjectifs = new Dictionary<string, List<bool>> { { "M1N2", new List<bool> { true, false, true } } },
			personalHighScoreOftheLevel = new List<int> { 0, 0, 450 },
			scriptActualInfoPlayerSelPath = "Lola", scriptActualInfoHatSelPath = "Cool_hat", scriptActualInfoSkateSelPath = "hotDog",
			listOfTricksSelected = new List<AllUnlockableElements.Trick> { new AllUnlockableElements.Trick("3", "6", "Spin", true) },
			_unlockedCharacters = new List<string> { "Angelo", "Lola" }, _unlockedHats = new List<string> { "No_hat", "Cool_hat" },
			_unlockedSkates = new List<string> { "skate", "hotDog" }, _unlockedTricks = new List<string> { "Kickflip", "Spin" },
			_achJumpCount = 42, _achLotteryCount = 3,
		};
		Launch(SaveData.ToBytes(data));
		// Kept so the test can check that, after the move to LevelSelection, the container is the
		// same object and not a second copy.
		GameObject container = SaveManager.singleton.gameObject;
		World.Run("click \"UI Root/PlayButton\"", "wait 0.1");

		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Single(EngineHost.AllObjects, o => o.name == "InformationContainer");
		Assert.Same(container, SaveManager.singleton.gameObject);
		Assert.Equal("321", World.Text("Cupackes/Label"));
		// maxLevelUnlocked 7 leaves Level07 open and Level08 locked on the map.
		Assert.Equal("button_map", World.Sprite("Level07/Level07"));
		Assert.Equal("button_map_locked", World.Sprite("Level08/Level08"));
		SaveManager save = SaveManager.singleton;
		Assert.Equal(new[] { true, false, true }, save._levelObjectifs["M1N2"]);
		// M3N15 was never saved yet has an entry, so loading fills absent levels with three false
		// objectives.
		Assert.Equal(new[] { false, false, false }, save._levelObjectifs["M3N15"]);
		Assert.Equal(450, save._personalHighScoreOftheLevel[2]);
		Assert.Equal(46, save._personalTimeOftheLevel.Count);
		Assert.Equal(2, save._tutoGetLola);

		PersonalisationInformation info = Info<PersonalisationInformation>();
		Assert.Equal(new[] { "Lola", "Cool_hat", "hotDog" }, new[] { info._playerSelectedPath, info._hatSelectedPath, info._skateSelectedPath });
		Assert.Equal(new[] { "Spin" }, info._listOfTricksSelected.Select(t => t._trickName));
		Assert.False(info._enableMusic);
		Assert.True(info._enableFXSounds);
		AllUnlockableElements unlocks = Info<AllUnlockableElements>();
		Assert.True(unlocks._listOfCharacters.Single(c => c._itemPathName == "Lola")._itemUnlocked);
		Assert.Equal(14, unlocks._lockedCharacters.Count);
		Assert.DoesNotContain("hotDog", unlocks._lockedSkates);
		Assert.DoesNotContain("Spin", unlocks._lockedTricks);
		// World.Start zeroes these statics and sets Lang to "en", so 42, 3 and "fr" can only come
		// from the save.
		Assert.Equal(42, Achievement._jumpCount);
		Assert.Equal(3, Achievement._lotteryCount);
		Assert.Equal("fr", Lang.currentLang);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MissingOrUnreadableSaveStartsANewGame(bool truncated)
	{
		// Half of a valid save cannot be read back. In both cases none of its values (500
		// cupcakes, level 9, Lola) may survive.
		byte[] bytes = SaveData.ToBytes(new SaveData { cupcakes = 500, maxLevelUnlocked = 9, scriptActualInfoPlayerSelPath = "Lola" });
		Launch(truncated ? bytes.Take(bytes.Length / 2).ToArray() : null);

		SaveManager save = SaveManager.singleton;
		Assert.Equal(0, save._totalCupcakes);
		Assert.Equal(1, save._maxLevelUnlocked);
		Assert.Equal(45, save._levelObjectifs.Count);
		PersonalisationInformation info = Info<PersonalisationInformation>();
		Assert.Equal(new[] { "Angelo", "No_hat", "skate" }, new[] { info._playerSelectedPath, info._hatSelectedPath, info._skateSelectedPath });
		Assert.Equal(new[] { "Kickflip" }, info._listOfTricksSelected.Select(t => t._trickName));
		Assert.True(info._enableMusic && info._enableFXSounds);
		AllUnlockableElements unlocks = Info<AllUnlockableElements>();
		// The lists are joined in the order characters, skates, hats, tricks, so each must hold
		// exactly its one starting item for the sequence to match.
		Assert.Equal(new[] { "Angelo", "skate", "No_hat", "Kickflip" },
			unlocks._unlockedCharacters.Concat(unlocks._unlockedSkates).Concat(unlocks._unlockedHats).Concat(unlocks._unlockedTricks));
		Assert.Equal("ClassicSkate", unlocks._listOfSkates.Single(s => s._itemUnlocked)._itemName);
	}

	[Fact]
	public void SaveGameIsReadBackByTheNextLaunch()
	{
		// The changes below are made in memory and reach disk only through SaveGame.
		World.Start("LevelSelection");
		SaveManager save = SaveManager.singleton;
		PersonalisationInformation info = Info<PersonalisationInformation>();
		AllUnlockableElements unlocks = Info<AllUnlockableElements>();
		save._totalCupcakes = 640;
		save._maxLevelUnlocked = 12;
		save._levelObjectifs["M2N3"][1] = true;
		save._personalTimeOftheLevel[17] = 33;
		save._lastDay = 5;
		save._videoEndLevel = 4;
		info._hatSelectedPath = "Viking_hat";
		info._enableFXSounds = false;
		unlocks._unlockedHats.Add("Viking_hat");
		// Taken from the catalogue. After reload the selection keeps its order, Kickflip then
		// Bomb.
		info._listOfTricksSelected.Add(unlocks._listOfTricks.Single(t => t._trickName == "Bomb"));
		Achievement._perfectsCount = 7;
		Lang.currentLang = "fr";
		save.SaveGame();

		// keepSave reuses the folder SaveGame just wrote. The reset in World.Start clears the
		// statics, so what is read back comes from the file.
		World.Start("LogoOnApplicationStart", keepSave: true);
		save = SaveManager.singleton;
		info = Info<PersonalisationInformation>();
		Assert.Equal(new[] { 640, 12, 33, 5, 4 }, new[] { save._totalCupcakes, save._maxLevelUnlocked, save._personalTimeOftheLevel[17], save._lastDay, save._videoEndLevel });
		Assert.True(save._levelObjectifs["M2N3"][1]);
		Assert.Equal("Viking_hat", info._hatSelectedPath);
		Assert.False(info._enableFXSounds);
		Assert.DoesNotContain("Viking_hat", Info<AllUnlockableElements>()._lockedHats);
		Assert.Equal(new[] { "Kickflip", "Bomb" }, info._listOfTricksSelected.Select(t => t._trickName));
		Assert.Equal(7, Achievement._perfectsCount);
		Assert.Equal("fr", Lang.currentLang);
	}

	/// <summary>
	/// Declared in the test assembly rather than the game. It can be serialised, but the binder
	/// must refuse it on read.
	/// </summary>
	[Serializable]
	class ForeignTrick : AllUnlockableElements.Trick
	{
		public ForeignTrick() : base("1", "1", "Foreign", false) { }
	}

	[Fact]
	public void FromBytesRefusesAForeignType()
	{
		// The type is hidden inside an otherwise valid SaveData first, then written alone with a
		// bare BinaryFormatter. Both reads must throw rather than build the object.
		SaveData data = new SaveData { listOfTricksSelected = new List<AllUnlockableElements.Trick> { new ForeignTrick() } };
		Assert.Throws<SerializationException>(() => SaveData.FromBytes(SaveData.ToBytes(data)));

		MemoryStream alone = new MemoryStream();
		new BinaryFormatter().Serialize(alone, new ForeignTrick());
		Assert.Throws<SerializationException>(() => SaveData.FromBytes(alone.ToArray()));
	}
}
