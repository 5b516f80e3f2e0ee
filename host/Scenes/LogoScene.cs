using UnityEngine;

/// <summary>
/// "LogoOnApplicationStart", the first scene: the InformationContainer, the logo and the button
/// that MenusFunction.GoToLevelSelection serves, which leads to the map.
/// </summary>
public static class LogoScene
{
	public static void Build()
	{
		Container.Build();
		B.Add<Camera>(B.Obj("Main Camera")).tag = "MainCamera";
		B.Add<DemoSavingSystem>(B.Obj("DemoSavingSystem"));

		GameObject ui = B.Obj("UI Root");
		GameObject play = B.Sprite("PlayButton", ui, "button_play").gameObject;
		B.Add<UIButton>(play);
		B.Add<BoxCollider>(play);
		B.Add<MenusFunction>(play);
	}
}
