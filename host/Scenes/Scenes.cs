/*
 * Maps each scene name the game loads to the static method that builds it, including the 45 level
 * scenes "M1N1" to "M3N15", the same names MapScene gives ButtonIdentifier._levelID.
 */
using UnityEngine;

/// <summary>
/// The host's scene table: every scene the game loads, in build order.
/// </summary>
public static class Scenes
{
	public static void RegisterAll()
	{
		EngineHost.RegisterScene("LogoOnApplicationStart", LogoScene.Build);
		EngineHost.RegisterScene("LevelSelection", MapScene.Build);
		for (int world = 1; world <= 3; world++)
		{
			for (int level = 1; level <= 15; level++)
			{
				// Declared inside the loop so each lambda captures its own name; for example,
				// world 2 and level 7 give "M2N7".
				string name = "M" + world + "N" + level;
				// World 1's levels are registered without a bundle name; worlds 2 and 3 pass
				// "scenesm2m3".
				if (world == 1) EngineHost.RegisterScene(name, () => LevelScene.Build(name));
				else EngineHost.RegisterScene(name, () => LevelScene.Build(name), "scenesm2m3");
			}
		}
		EngineHost.RegisterScene("Loto", LotoScene.Build);
		EngineHost.RegisterScene("Selection", SelectionScene.Build);
		EngineHost.RegisterScene("Credits", CreditsScene.Build);
		EngineHost.RegisterScene("LeaderBoard", LeaderBoardScene.Build);
	}
}
