using UnityEngine;

/// <summary>
/// The lottery ("Loto"): the wheel, the Go and home buttons, the cupcake counter and price, the prize
/// popup and the video offer, all fields of one Loterie object (with its SoundManagerLoto and
/// CustomTracking). The buttons' clicks go to that object's methods (ClickButtonGo, ClickButtonContinue,
/// ClickButtonLink, ClickButtonHome, ClickVideo, ClosePopupVideoDontWatchAdd).
/// </summary>
public static class LotoScene
{
	public static void Build()
	{
		Container.Build();

		GameObject root = B.Obj("UI Root");
		GameObject cam = B.Obj("Main Camera", root);
		cam.tag = "MainCamera";
		B.Add<Camera>(cam);
		GameObject go = B.Obj("Loterie", root);
		Loterie loto = B.Add<Loterie>(go);
		SoundManagerLoto sounds = B.Add<SoundManagerLoto>(go);
		sounds._source = B.Add<AudioSource>(go);
		sounds._lotoWheel = Clip("loto_wheel");
		sounds._lotoSpendCupcakes = Clip("loto_spend_cupcakes");
		sounds._lotoGoodGiftPerso = Clip("loto_gift_character");
		sounds._lotoGoodGiftChapeau = Clip("loto_gift_hat");
		sounds._lotoGoodGiftSkate = Clip("loto_gift_board");
		sounds._lotoGoodGiftTrick = Clip("loto_gift_trick");
		sounds._lotoGoodGiftCupcake1 = Clip("loto_gift_cupcakes1");
		sounds._lotoGoodGiftCupcake2 = Clip("loto_gift_cupcakes2");
		sounds._lotoGoodGiftCupcake3 = Clip("loto_gift_cupcakes3");
		B.Add<CustomTracking>(go);

		// Looked up by name in Start (and moved for narrow screens).
		B.Label("Label", B.Obj("Header", root), "Loterie");
		loto.totalCupcake = B.Label("TotalCupcake", B.Obj("CupcakePanel", root), "0");
		// The price container's own label is the price: Start writes "100" or "Free" in it and greys it.
		loto.priceCupcake = B.Label("PriceCont", root, "100");
		loto.priceCont = loto.priceCupcake.gameObject;
		loto.buttonGo = Button("ButtonLoterie", root, "button_go");
		Button("ButtonHome", root, "button_home");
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
		loto.blackBackground = Hidden(B.Sprite("BlackBackground", popup, "black"));
		loto.resultBackground = Hidden(B.Sprite("ResultBackground", popup, "popup_background"));
		loto.resultFX = Hidden(B.Sprite("ResultFX", popup, "fx_glow"));
		loto.resultText = Hidden(B.Label("ResultText", popup, ""));
		loto.resultText.fontSize = 40;
		loto.resultName = Hidden(B.Label("ResultName", popup, ""));
		loto.resultName.fontSize = 50;
		loto.resultNumber = Hidden(B.Label("ResultNumber", popup, ""));
		loto.resultNumber.fontSize = 60;
		loto.spriteCupcake = Hidden(B.Sprite("SpriteCupcake", popup, "cupcake"));
		loto.buttonContinue = Button("ButtonContinue", popup, "button_continue").GetComponent<UISprite>();
		loto.buttonLink = Button("ButtonLink", popup, "button_character").GetComponent<UISprite>();

		// The rewarded-video offer after a cupcake prize.
		GameObject video = B.Obj("PopupVideo", root);
		loto.videoBackground = Hidden(B.Sprite("VideoBackground", video, "popup_background"));
		loto.textVideo = Hidden(B.Label("TextVideo", video, "PopupFair"));
		loto.buttonVideo = Button("ButtonVideo", video, "button_video").GetComponent<UISprite>();
		loto.buttonCloseVideo = Button("ButtonCloseVideo", video, "button_close").GetComponent<UISprite>();

		// The spend effect, one for wide and one for narrow (4:3) screens.
		loto._cupcakesFXprefab = Effect("CupcakesFX");
		loto._cupcakesFXprefabIPAD = Effect("CupcakesFXIPAD");

		// Found by name in Start, which hides it until a scene change starts.
		GameObject loading = B.Obj("LoadingScreen", root);
		B.Label("LoadingTimeLabel", loading, "");
	}

	/// <summary>A silent clip, named for the tests.</summary>
	static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 4410, 1, 44100, false);
	}

	static UIButton Button(string name, GameObject parent, string sprite)
	{
		return B.Add<UIButton>(B.Sprite(name, parent, sprite).gameObject);
	}

	static T Hidden<T>(T widget) where T : UIWidget
	{
		widget.alpha = 0f;
		return widget;
	}

	static GameObject Effect(string name)
	{
		GameObject fx = B.Prefab(name);
		B.Add<ParticleSystem>(fx);
		return fx;
	}
}
