using UnityEngine;

/// <summary>
/// "Credits": the rising credits (CreditsUp) with the three logos that pop in past 1400, and
/// CreditsManager with its loading screen and the back and store buttons.
/// </summary>
public static class CreditsScene
{
	public static void Build()
	{
		Container.Build();
		// A drag pans the camera over the credits.
		B.Add<CameraTouchScript>(B.MainCamera(null, new Vector3(0, 0, -10)).gameObject);

		// NGUI's root shrinks its pixels to world units (2 / screen height), so the credits'
		// world speed of 2 a second is some 720 pixels a second.
		GameObject ui = B.Obj("UI Root");
		ui.transform.localScale = Vector3.one * (2f / 720f);

		CreditsUp credits = B.Add<CreditsUp>(B.Obj("Credits", ui));
		credits._telvoniaLogo = Logo("Logo1", ui);
		credits._cyreDorLogo = Logo("Logo2", ui);
		credits._cakeLogo = Logo("Logo3", ui);

		// CreditsManager finds the loading screen in Awake, so it starts active.
		B.Sprite("LoadingScreen", ui, "loading");

		CreditsManager manager = B.Add<CreditsManager>(B.Obj("CreditsManager", ui));
		B.Button("Back", ui, "button_back", manager, "GoToMenuLevels");
		B.Button("StoreLink", ui, "button_store", manager, "GoToPlayStoreForHarePort");
	}

	static GameObject Logo(string name, GameObject parent)
	{
		GameObject logo = B.Sprite(name, parent, "logo").gameObject;
		logo.transform.localScale = Vector3.zero;
		return logo;
	}
}
