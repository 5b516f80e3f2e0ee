using UnityEngine;

/// <summary>
/// Names the level a map button opens; MenuPrincipalManager.LevelSelected reads it.
/// </summary>
public class ButtonIdentifier : MonoBehaviour {

	/// <summary>
	/// Scene name of the level, e.g. "M1N1"; also its key in SaveManager._levelObjectifs.
	/// </summary>
	public string _levelID;
	/// <summary>
	/// Level ID, 1 to 45, in the map's order.
	/// </summary>
	public int _buttonLevelID;
	/// <summary>
	/// Shown in the level popup.
	/// </summary>
	public string _levelName;
	public string _leaderboardID;
}
