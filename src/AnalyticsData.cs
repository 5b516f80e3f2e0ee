/// <summary>
/// The values the scripts set just before each CustomTracking call; the call sends them with its
/// event.
/// </summary>
public class AnalyticsData
{
	//Selection
	public static string _typeOfInventory = "";

	//Loterie
	public static int _compteurLotoPayante = 0;
	public static int _compteurLotoGratuite = 0;
	public static string _typeDePrixCupcakeGagne = "";
	public static bool _rewardedVideoRegardee = false;
	public static string _versSceneDepuisLoto = "";
	public static string _versSceneDepuisLotoTuto = "";

	//Popup video de la carte
	public static bool _rewardedVideoRegardeePopUp = false;

	//Niveaux
	/// <summary>
	/// Game overs since the last win; sent and reset on each win.
	/// </summary>
	public static int _numberOfDeaths = 0;
	public static int _objectiveNumber = 0;
	public static string _actualLevelName = "";
}
