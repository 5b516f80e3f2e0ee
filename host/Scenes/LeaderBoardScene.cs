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
		B.Add<Camera>(B.Obj("Main Camera")).tag = "MainCamera";

		GameObject ui = B.Obj("UI Root");
		GameObject back = B.Sprite("BackButton", ui, "button_back").gameObject;
		B.Add<UIButton>(back);
		B.Add<BoxCollider>(back);
		B.Add<MenusFunction>(back);
	}
}
