using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's settings: where the game saves and where the downloadable levels are served from.
/// Options override the environment, which overrides the defaults; tests may set them directly.
/// </summary>
public static class HostSettings
{
	/// <summary>Save folder (option --save, env GAME_SAVE_DIR, else ./save).</summary>
	public static string SaveDir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "save";

	/// <summary>Content server address that the scenes put in LoadScenes._contentServerURL
	/// (option --content, env GAME_CONTENT_URL, else the "content" folder next to the host).</summary>
	public static string ContentUrl = Environment.GetEnvironmentVariable("GAME_CONTENT_URL") ?? DefaultContentUrl();

	/// <summary>file:// URL of the "content" folder shipped next to the host's output.</summary>
	public static string DefaultContentUrl()
	{
		return new Uri(Path.Combine(AppContext.BaseDirectory, "content")).AbsoluteUri;
	}
}

/// <summary>
/// The start: registers the scenes, loads the first one, then runs one typed command a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--save" && i + 1 < args.Length) HostSettings.SaveDir = args[++i];
			else if (args[i] == "--content" && i + 1 < args.Length) HostSettings.ContentUrl = args[++i];
			else
			{
				Console.Error.WriteLine("usage: host [--save DIR] [--content URL]");
				return 2;
			}
		}

		string saveDir = Path.GetFullPath(HostSettings.SaveDir);
		Directory.CreateDirectory(saveDir);
		Application.persistentDataPath = saveDir;

		Scenes.RegisterAll();
		Console.WriteLine("host: scene LogoOnApplicationStart; type commands");
		EngineHost.LoadScene("LogoOnApplicationStart");

		string line;
		while (!Commands.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Commands.Run(line);
		}
		// The end of the input closes the app as "quit" does.
		if (!Commands.QuitRequested) Commands.Run("quit");
		return 0;
	}
}
