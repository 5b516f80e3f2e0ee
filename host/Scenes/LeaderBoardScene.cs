using UnityEngine;

/// <summary>
/// "LeaderBoard": no script of the game belongs to it beyond the InformationContainer (whose
/// GPGManager shows the board); a camera and a back button to the map.
/// </summary>
public static class LeaderBoardScene
{
	public static void Build()
	{
		Container.Build();
		B.MainCamera(null, new Vector3(0, 0, -10));

		GameObject ui = B.Obj("UI Root");
		B.Add<BoxCollider>(B.Button("BackButton", ui, "button_back", B.Add<MenusFunction>(ui), "GoToLevelSelection").gameObject);
	}
}
