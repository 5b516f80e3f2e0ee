using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keeps the player's progress for the whole run and writes it to one file. Sits on the
/// InformationContainer, which lives through scene loads; every SaveData field is handed back to
/// its owner on start and gathered again by SaveGame.
/// </summary>
public class SaveManager : MonoBehaviour {

	public static SaveManager singleton;

	/// <summary>
	/// Under Application.persistentDataPath.
	/// </summary>
	public const string SAVE_FILE = "/save.dat";

	/// <summary>
	/// Three worlds of 15 levels, M1N1 (ID 1) to M3N15 (ID 45).
	/// </summary>
	const int WORLDS = 3, LEVELS_PER_WORLD = 15;

	[Header("Progress ---------------")]
	public int _totalCupcakes;
	/// <summary>
	/// Number of open buttons on the map: 1 opens only the first level.
	/// </summary>
	public int _maxLevelUnlocked;
	public int _lastLevelUnlockedStars;
	public bool _completeLevelUnlocked;
	public bool _neverHavePlayedGame;
	public bool _askedToDownloadM2M3Once;

	/// <summary>
	/// Three objective flags per level, keyed by the level's scene name.
	/// </summary>
	public Dictionary<string, List<bool>> _levelObjectifs;
	/// <summary>
	/// One slot more than there are levels: the high score is read at the level ID, the time at
	/// ID - 1.
	/// </summary>
	public List<int> _personalHighScoreOftheLevel;
	public List<int> _personalTimeOftheLevel;

	[Header("Tuto, notifications and ads ---------------")]
	public int _tutoGetLola;
	public int _lastDay, _lastHour;
	public int _videoStartLevel, _videoEndLevel, _videoStartLevelInter30, _videoEndLevelInter30;

	/// <summary>
	/// Not saved: true once a level has ended since the game was launched.
	/// </summary>
	public bool _doneOneGameAfterStart;
	/// <summary>
	/// Not saved: download progress of the level bundle, 0 to 100 (LoadScenes).
	/// </summary>
	public float _progressBar;

	PersonalisationInformation _info;
	AllUnlockableElements _allElements;

	void Awake()
	{
		// The container of the first scene stays for the whole run; the copy each later scene
		// brings is removed at once, so none of its scripts run.
		if (singleton != null && singleton != this)
		{
			DestroyImmediate(gameObject);
			return;
		}
		singleton = this;
		DontDestroyOnLoad(gameObject);

		_info = GetComponent<PersonalisationInformation>();
		_allElements = GetComponent<AllUnlockableElements>();
		_allElements.Init();

		SaveData data = ReadSave();
		if (data == null)
		{
			data = NewGame();
		}
		Apply(data);
		_allElements.DoUnlockCheck();
	}

	static string SavePath()
	{
		return Application.persistentDataPath + SAVE_FILE;
	}

	/// <summary>
	/// The saved game, or null when there is none or it can't be read (a new game then starts).
	/// </summary>
	SaveData ReadSave()
	{
		if (!File.Exists(SavePath()))
		{
			return null;
		}
		try
		{
			return SaveData.FromBytes(File.ReadAllBytes(SavePath()));
		}
		catch (System.Exception e)
		{
			Debug.LogWarning("Save file unreadable, starting a new game: " + e.Message);
			return null;
		}
	}

	/// <summary>
	/// SaveData's own start values, the unlocks Init starts with, Angelo on the classic skate,
	/// no hat and the Kickflip.
	/// </summary>
	SaveData NewGame()
	{
		SaveData data = new SaveData();
		data.scriptActualInfoPlayerSelPath = "Angelo";
		data.scriptActualInfoSkateSelPath = "skate";
		data.scriptActualInfoHatSelPath = "No_hat";
		data.listOfTricksSelected = _allElements._listOfTricks.FindAll(t => t._trickName == "Kickflip");
		data._unlockedCharacters = _allElements._unlockedCharacters;
		data._unlockedSkates = _allElements._unlockedSkates;
		data._unlockedHats = _allElements._unlockedHats;
		data._unlockedTricks = _allElements._unlockedTricks;
		data.enableMusic = true;
		data.enableFX = true;
		data.langSelected = Lang.currentLang;
		return data;
	}

	/// <summary>
	/// Gives every saved value back to its owner. Lists missing from an older save keep what Init
	/// or a new game gives.
	/// </summary>
	void Apply(SaveData data)
	{
		_totalCupcakes = data.cupcakes;
		_maxLevelUnlocked = data.maxLevelUnlocked;
		_lastLevelUnlockedStars = data.lastLevelUnlockedStars;
		_completeLevelUnlocked = data.completeLevelUnlocked;
		_neverHavePlayedGame = data.neverHavePlayedGame;
		_askedToDownloadM2M3Once = data.askedToDownloadM2M3Once;
		_tutoGetLola = data.tutoGetLola;
		_lastDay = data.lastDay;
		_lastHour = data.lastHour;
		_videoStartLevel = data.videoStartLevel;
		_videoEndLevel = data.videoEndLevel;
		_videoStartLevelInter30 = data.videoStartLevelInter30;
		_videoEndLevelInter30 = data.videoEndLevelInter30;

		_levelObjectifs = data.levelObjectifs ?? new Dictionary<string, List<bool>>();
		for (int world = 1; world <= WORLDS; world++)
		{
			for (int level = 1; level <= LEVELS_PER_WORLD; level++)
			{
				if (!_levelObjectifs.ContainsKey("M" + world + "N" + level))
				{
					_levelObjectifs.Add("M" + world + "N" + level, new List<bool>() { false, false, false });
				}
			}
		}
		_personalHighScoreOftheLevel = Slots(data.personalHighScoreOftheLevel);
		_personalTimeOftheLevel = Slots(data.personalTimeOftheLevel);

		_info._playerSelectedPath = data.scriptActualInfoPlayerSelPath ?? "Angelo";
		_info._skateSelectedPath = data.scriptActualInfoSkateSelPath ?? "skate";
		_info._hatSelectedPath = data.scriptActualInfoHatSelPath ?? "No_hat";
		_info._listOfTricksSelected = data.listOfTricksSelected ?? _allElements._listOfTricks.FindAll(t => t._trickName == "Kickflip");
		_info._enableMusic = data.enableMusic;
		_info._enableFXSounds = data.enableFX;

		_allElements._unlockedCharacters = data._unlockedCharacters ?? _allElements._unlockedCharacters;
		_allElements._unlockedSkates = data._unlockedSkates ?? _allElements._unlockedSkates;
		_allElements._unlockedHats = data._unlockedHats ?? _allElements._unlockedHats;
		_allElements._unlockedTricks = data._unlockedTricks ?? _allElements._unlockedTricks;

		Achievement._cupcakesCount = data._achCupcakesCount;
		Achievement._perfectsCount = data._achPerfectsCount;
		Achievement._grindsCount = data._achGrindsCount;
		Achievement._jumpCount = data._achJumpCount;
		Achievement._lotteryCount = data._achLotteryCount;

		if (!string.IsNullOrEmpty(data.langSelected))
		{
			Lang.currentLang = data.langSelected;
		}
	}

	static List<int> Slots(List<int> saved)
	{
		List<int> slots = saved ?? new List<int>();
		while (slots.Count < WORLDS * LEVELS_PER_WORLD + 1)
		{
			slots.Add(0);
		}
		return slots;
	}

	/// <summary>
	/// Gathers every saved value from its owner and writes the file.
	/// </summary>
	public void SaveGame()
	{
		SaveData data = new SaveData();
		data.cupcakes = _totalCupcakes;
		data.maxLevelUnlocked = _maxLevelUnlocked;
		data.lastLevelUnlockedStars = _lastLevelUnlockedStars;
		data.completeLevelUnlocked = _completeLevelUnlocked;
		data.neverHavePlayedGame = _neverHavePlayedGame;
		data.askedToDownloadM2M3Once = _askedToDownloadM2M3Once;
		data.tutoGetLola = _tutoGetLola;
		data.lastDay = _lastDay;
		data.lastHour = _lastHour;
		data.videoStartLevel = _videoStartLevel;
		data.videoEndLevel = _videoEndLevel;
		data.videoStartLevelInter30 = _videoStartLevelInter30;
		data.videoEndLevelInter30 = _videoEndLevelInter30;
		data.levelObjectifs = _levelObjectifs;
		data.personalHighScoreOftheLevel = _personalHighScoreOftheLevel;
		data.personalTimeOftheLevel = _personalTimeOftheLevel;

		data.scriptActualInfoPlayerSelPath = _info._playerSelectedPath;
		data.scriptActualInfoSkateSelPath = _info._skateSelectedPath;
		data.scriptActualInfoHatSelPath = _info._hatSelectedPath;
		data.listOfTricksSelected = _info._listOfTricksSelected;
		data.enableMusic = _info._enableMusic;
		data.enableFX = _info._enableFXSounds;

		data._unlockedCharacters = _allElements._unlockedCharacters;
		data._unlockedSkates = _allElements._unlockedSkates;
		data._unlockedHats = _allElements._unlockedHats;
		data._unlockedTricks = _allElements._unlockedTricks;

		data._achCupcakesCount = Achievement._cupcakesCount;
		data._achPerfectsCount = Achievement._perfectsCount;
		data._achGrindsCount = Achievement._grindsCount;
		data._achJumpCount = Achievement._jumpCount;
		data._achLotteryCount = Achievement._lotteryCount;

		data.langSelected = Lang.currentLang;

		try
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllBytes(SavePath(), SaveData.ToBytes(data));
		}
		catch (System.Exception e)
		{
			Debug.LogError("Game not saved: " + e.Message);
		}
	}

	/// <summary>
	/// Saves what changed since the last save (the options' language and sound among them) when the
	/// app closes.
	/// </summary>
	void OnApplicationQuit()
	{
		SaveGame();
	}

	/// <summary>
	/// Unlocks the achievement on Google Play Games; the platform keeps it once unlocked.
	/// </summary>
	public void AchievmentNotification(string id)
	{
		// The result is ignored: GPGManager reports every tier reached again at each login.
		Social.ReportProgress(id, 100.0, (bool success) => { });
	}

	/// <summary>
	/// The complete game, once bought: every level open and every character, board, hat and trick
	/// unlocked, saved at once.
	/// </summary>
	public void UnlockAllGameContent()
	{
		_completeLevelUnlocked = true;
		_maxLevelUnlocked = WORLDS * LEVELS_PER_WORLD;

		_allElements._unlockedCharacters = _allElements._listOfCharacters.ConvertAll(item => item._itemPathName);
		_allElements._unlockedSkates = _allElements._listOfSkates.ConvertAll(item => item._itemPathName);
		_allElements._unlockedHats = _allElements._listOfHats.ConvertAll(item => item._itemPathName);
		_allElements._unlockedTricks = _allElements._listOfTricks.ConvertAll(trick => trick._trickName);
		_allElements.DoUnlockCheck();

		SaveGame();
	}
}
