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
		B.MainCamera(null, new Vector3(0, 0, -10));
		B.Add<DemoSavingSystem>(B.Obj("DemoSavingSystem"));

		GameObject ui = B.Obj("UI Root");
		B.Add<BoxCollider>(B.Button("PlayButton", ui, "button_play", B.Add<MenusFunction>(ui), "GoToLevelSelection").gameObject);
	}
}
