using UnityEngine;

/// <summary>
/// "Credits": the rising credits (CreditsUp) with the three logos that pop in past 1400, and
/// CreditsManager with its loading screen, the way back to the map and the store link.
/// </summary>
public static class CreditsScene
{
	public static void Build()
	{
		Container.Build();
		GameObject cam = B.Obj("Main Camera");
		B.Add<Camera>(cam).tag = "MainCamera";
		// A drag pans the camera over the credits.
		B.Add<CameraTouchScript>(cam);

		// NGUI's root shrinks its pixels to world units (2 / screen height), so the credits'
		// world speed of 2 a second is some 720 pixels a second.
		GameObject ui = B.Obj("UI Root");
		ui.transform.localScale = Vector3.one * (2f / 720f);

		CreditsUp credits = B.Add<CreditsUp>(B.Obj("Credits", ui));
		credits._telvoniaLogo = Logo("TelvoniaLogo", ui);
		credits._cyreDorLogo = Logo("CyreDorLogo", ui);
		credits._cakeLogo = Logo("CakeLogo", ui);

		// CreditsManager finds the loading screen in Awake, so it starts active.
		B.Sprite("LoadingScreen", ui, "loading");

		// Its GoToMenuLevels and GoToPlayStoreForHarePort are the back and store buttons' clicks.
		B.Add<CreditsManager>(B.Obj("CreditsManager", ui));
	}

	static GameObject Logo(string name, GameObject parent)
	{
		GameObject logo = B.Sprite(name, parent, name).gameObject;
		logo.transform.localScale = Vector3.zero;
		return logo;
	}
}
