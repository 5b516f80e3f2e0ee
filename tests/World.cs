using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, in a reset world with its own save folder, and drives it with the
/// host's commands.
/// </summary>
public static class World
{
	static bool registered;
	public static string SaveDir;

	/// <summary>Resets the world and loads the scene; keepSave starts again on the previous test save.</summary>
	public static void Start(string scene = "LogoOnApplicationStart", bool keepSave = false)
	{
		if (!registered)
		{
			Scenes.RegisterAll();
			registered = true;
		}
		EngineHost.ResetWorld();
		if (!keepSave || SaveDir == null)
		{
			SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(SaveDir);
		}
		Application.persistentDataPath = SaveDir;
		// A new launch of the game starts its statics afresh.
		Lang.currentLang = "en";
		Achievement._cupcakesCount = Achievement._perfectsCount = Achievement._grindsCount = 0;
		Achievement._jumpCount = Achievement._lotteryCount = 0;
		Commands.QuitRequested = false;
		typeof(DemoSavingSystem).GetField("spawned", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		Load(scene);
	}

	/// <summary>Loads the scene now. A level gets first what the map's LevelSelected sets: its ID, the
	/// last level played and its leaderboard, on the InformationContainer of the logo when none lives yet.</summary>
	public static void Load(string scene)
	{
		if (scene.Length > 3 && scene[0] == 'M' && scene[2] == 'N')
		{
			if (Find("InformationContainer") == null) EngineHost.LoadScene("LogoOnApplicationStart");
			PersonalisationInformation info = Find("InformationContainer").GetComponent<PersonalisationInformation>();
			info._levelID = info._lastLevelPlayedID = (scene[1] - '1') * 15 + int.Parse(scene.Substring(3));
			info.GetComponent<GPGManager>()._levelLeaderBoardID = "LEADERBOARD_ID_" + scene;
		}
		EngineHost.LoadScene(scene);
	}

	/// <summary>Runs host commands, one a line.</summary>
	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	/// <summary>Runs host commands and returns what they printed.</summary>
	public static string Output(params string[] lines)
	{
		return Output(() => Run(lines));
	}

	/// <summary>Runs the action (a call the game makes from its own code) and returns what it printed.</summary>
	public static string Output(Action action)
	{
		TextWriter previous = Console.Out;
		StringWriter captured = new StringWriter();
		Console.SetOut(captured);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(previous);
		}
		return captured.ToString();
	}

	public static GameObject Find(string path)
	{
		return EngineHost.FindPath(path, true);
	}

	public static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	public static string Sprite(string path)
	{
		return Find(path).GetComponent<UISprite>().spriteName;
	}

	public static bool Active(string path)
	{
		return Find(path).activeInHierarchy;
	}

	/// <summary>The catalogue and its unlocks, on the InformationContainer.</summary>
	public static AllUnlockableElements Unlocks
	{
		get { return SaveManager.singleton.GetComponent<AllUnlockableElements>(); }
	}

	/// <summary>The scores the Google Play Games stand-in keeps for that leaderboard, highest first.</summary>
	public static long[] Scores(string board)
	{
		IScore[] found = null;
		Social.LoadScores(board, s => found = s);
		return found.Select(s => s.value).ToArray();
	}
}
