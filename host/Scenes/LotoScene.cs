using UnityEngine;

/// <summary>
/// The lottery ("Loto"): the wheel, the Go and home buttons, the cupcake counter and price, the prize
/// popup and the video offer, all fields of one Loterie object (with its SoundManagerLoto and
/// CustomTracking). The buttons' clicks go to that object's methods (ClickButtonGo, ClickButtonHome,
/// ClickButtonContinue, ClickButtonLink, ClickVideo, ClosePopupVideoDontWatchAdd).
/// </summary>
public static class LotoScene
{
	public static void Build()
	{
		Container.Build();

		GameObject root = B.Obj("UI Root");
		B.MainCamera(root, new Vector3(0, 0, -10));
		GameObject go = B.Obj("Loterie", root);
		Loterie loto = B.Add<Loterie>(go);
		SoundManagerLoto sounds = B.Add<SoundManagerLoto>(go);
		sounds._source = B.Add<AudioSource>(go);
		sounds._lotoWheel = B.Clip("loto_wheel");
		sounds._lotoSpendCupcakes = B.Clip("loto_spend_cupcakes");
		sounds._lotoGoodGiftPerso = B.Clip("loto_gift_character");
		sounds._lotoGoodGiftChapeau = B.Clip("loto_gift_hat");
		sounds._lotoGoodGiftSkate = B.Clip("loto_gift_board");
		sounds._lotoGoodGiftTrick = B.Clip("loto_gift_trick");
		sounds._lotoGoodGiftCupcake1 = B.Clip("loto_gift_cupcakes1");
		sounds._lotoGoodGiftCupcake2 = B.Clip("loto_gift_cupcakes2");
		sounds._lotoGoodGiftCupcake3 = B.Clip("loto_gift_cupcakes3");
		B.Add<CustomTracking>(go);

		// Looked up by name in Start (and moved for narrow screens).
		B.Label("Label", B.Obj("Header", root), "Loterie");
		loto.totalCupcake = B.Label("TotalCupcake", B.Obj("CupcakePanel", root), "0");
		// The price container's own label is the price: Start writes "100" or "Free" in it and greys it.
		loto.priceCupcake = B.Label("PriceCont", root, "100");
		loto.priceCont = loto.priceCupcake.gameObject;
		loto.buttonGo = B.Button("ButtonLoterie", root, "button_go", loto, "ClickButtonGo");
		B.Button("ButtonHome", root, "button_home", loto, "ClickButtonHome");
		B.Obj("CupcakesFXposition", root);

		// The wheel, its arrow and its sparks.
		loto.roue = B.Sprite("Roue", root, "roue");
		loto.arrowCont = B.Obj("ArrowCont", root);
		B.Sprite("Arrow", loto.arrowCont, "arrow");
		loto.particleRoue = B.Add<ParticleSystem>(B.Obj("ParticleRoue", root));
		// The sparks turn with the wheel.
		B.Add<GetRotation>(loto.particleRoue.gameObject).refRotation = loto.roue.transform;

		// The prize popup: invisible until ShowPopupResult fades it in.
		GameObject popup = B.Obj("PopupResult", root);
		loto.blackBackground = B.Hidden(B.Sprite("BlackBackground", popup, "black"));
		loto.resultBackground = B.Hidden(B.Sprite("ResultBackground", popup, "popup_background"));
		loto.resultFX = B.Hidden(B.Sprite("ResultFX", popup, "fx_glow"));
		loto.resultText = B.Hidden(B.Label("ResultText", popup, ""));
		loto.resultText.fontSize = 40;
		loto.resultName = B.Hidden(B.Label("ResultName", popup, ""));
		loto.resultName.fontSize = 50;
		loto.resultNumber = B.Hidden(B.Label("ResultNumber", popup, ""));
		loto.resultNumber.fontSize = 60;
		loto.spriteCupcake = B.Hidden(B.Sprite("SpriteCupcake", popup, "cupcake"));
		loto.buttonContinue = B.Button("ButtonContinue", popup, "button_continue", loto, "ClickButtonContinue").GetComponent<UISprite>();
		loto.buttonLink = B.Button("ButtonLink", popup, "button_character", loto, "ClickButtonLink").GetComponent<UISprite>();

		// The rewarded-video offer after a cupcake prize.
		GameObject video = B.Obj("PopupVideo", root);
		loto.videoBackground = B.Hidden(B.Sprite("VideoBackground", video, "popup_background"));
		loto.textVideo = B.Hidden(B.Label("TextVideo", video, "PopupFair"));
		loto.buttonVideo = B.Button("ButtonVideo", video, "button_video", loto, "ClickVideo").GetComponent<UISprite>();
		loto.buttonCloseVideo = B.Button("ButtonCloseVideo", video, "button_close", loto, "ClosePopupVideoDontWatchAdd").GetComponent<UISprite>();

		// The spend effect, one for wide and one for narrow (4:3) screens.
		loto._cupcakesFXprefab = Effect("CupcakesFX");
		loto._cupcakesFXprefabIPAD = Effect("CupcakesFXIPAD");

		// Found by name in Start, which hides it until a scene change starts.
		GameObject loading = B.Obj("LoadingScreen", root);
		B.Label("LoadingTimeLabel", loading, "");
	}

	static GameObject Effect(string name)
	{
		GameObject fx = B.Prefab(name);
		B.Add<ParticleSystem>(fx);
		return fx;
	}
}
