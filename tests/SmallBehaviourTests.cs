/*
 * Exercises small game scripts by starting the scene where each one lives and driving the host
 * with wait, click, touch, tap and seed commands. It then checks transforms, tween settings,
 * played sounds, GUI labels and gizmos. Near compares vectors by distance and rotations by angle,
 * so float drift from frame stepping does not fail a check. Savers counts DemoSavingSystem
 * components across scene loads. Each test begins with World.Start, which resets the engine world
 * and the game's statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The credits and the small behaviours: each script tried in the scene of the host where the
/// game holds it.
/// </summary>
public class SmallBehaviourTests
{
	/// <summary>
	/// Passes when the distance is under the tolerance (0.01 by default) instead of requiring exact
	/// equality. The message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	/// <summary>
	/// Allows half a degree between the rotations and prints Euler angles, which are easier to read
	/// than raw components.
	/// </summary>
	static void Near(Quaternion expected, Quaternion actual)
	{
		Assert.True(Quaternion.Angle(expected, actual) < 0.5f, "expected " + expected.eulerAngles + ", got " + actual.eulerAngles);
	}

	/// <summary>
	/// Gathers each DemoSavingSystem on any object in EngineHost.AllObjects, so a count above one
	/// reveals a duplicate.
	/// </summary>
	static DemoSavingSystem[] Savers()
	{
		return EngineHost.AllObjects.Select(go => go.GetComponent<DemoSavingSystem>()).Where(d => d != null).ToArray();
	}

	// ---- Credits ----

	[Fact]
	public void CreditsRiseThenPopTheLogos_StoreLinkOpens_BackLeadsToMap()
	{
		World.Start("LevelSelection");
		World.Run("wait 0.1", "click MenuButtons/Menu", "click OptionsScreen/BackgroundExtraScreen/Credits", "wait 0.1");
		Assert.Equal("Credits", Application.loadedLevelName);
		string[] logos = { "Logo1", "Logo2", "Logo3" };

		// At 1.4 s the credits have risen partway (y between 900 and 1400) with the logos still at
		// zero scale. One second later they are past 1400 and the logos have popped to full size.
		World.Run("wait 1.4");
		Assert.InRange(World.Find("UI Root/Credits").transform.localPosition.y, 900f, 1400f);
		Assert.All(logos, l => Assert.Equal(Vector3.zero, World.Find(l).transform.localScale));
		World.Run("wait 1");
		Assert.True(World.Find("UI Root/Credits").transform.localPosition.y > 1400f);
		Assert.All(logos, l => Near(Vector3.one, World.Find(l).transform.localScale));

		// The host prints opened links to the console, so the store link is checked by its printed
		// prefix.
		string output = World.Output("click StoreLink");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output);
		World.Run("click Back", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	// ---- Small behaviours ----

	[Fact]
	public void CreditsCameraPansAgainstTheDrag_ScaledByZoom()
	{
		World.Start("Credits");
		GameObject cam = World.Find("Main Camera");
		cam.GetComponent<Camera>().orthographicSize = 10f;
		World.Run("wait 0.1", "touch 600 300 began");
		Vector3 start = cam.transform.position;

		// A move of 60 px right and 30 px up gives (-60·2/30, -30·2/30) = (-4, -2).
		World.Run("touch 660 330 moved");
		// 2 (size 10 / 5) per pixel per second, one frame of 1/30 s, against the finger.
		Near(start + new Vector3(-60f * 2f / 30f, -30f * 2f / 30f, 0f), cam.transform.position);
		Vector3 moved = cam.transform.position;
		// After the finger lifts the camera must stay where the last move left it, with no drift
		// afterwards.
		World.Run("wait 0.3", "touch 700 330 ended", "wait 0.3");
		Near(moved, cam.transform.position);
	}

	[Fact]
	public void MapPopupTweenersPlayTheOtherWayOnEachEnable()
	{
		World.Start("LevelSelection");
		TweenScale scale = World.Find("OptionsScreen/BackgroundExtraScreen").GetComponent<TweenScale>();
		TweenAlpha alpha = World.Find("OptionsScreen/Close_ButtonLimits").GetComponent<TweenAlpha>();
		UIWidget limits = alpha.GetComponent<UIWidget>();
		limits.gameObject.AddComponent<TweenColor>();
		World.Run("wait 0.1");
		// NGUI's colour tweener would fight the alpha one: the script removes it.
		Assert.Null(limits.GetComponent<TweenColor>());

		string[] clicks = { "MenuButtons/Menu", "OptionsScreen/Close_ButtonLimits", "MenuButtons/Menu" };
		// The clicks open, close and open the popup. After each half-second wait the tweens have
		// finished, so shown is 1 for both opens and 0 for the close.
		for (int i = 0; i < 3; i++)
		{
			World.Run("click " + clicks[i], "wait 0.5");
			float shown = i == 1 ? 0f : 1f;
			// Stopped where it ended, set to play back from there on the next enable.
			Assert.False(scale.enabled || alpha.enabled);
			Near(Vector3.one * shown, scale.transform.localScale);
			Near(Vector3.one * (1f - shown), scale.to);
			// The alpha target is 0.75, not 1: an open leaves the limits at 0.75, and the next
			// play heads back to 0.
			Assert.Equal(0.75f * shown, limits.alpha, 3);
			Assert.Equal(0.75f * (1f - shown), alpha.to, 3);
		}
	}

	[Fact]
	public void MapMakesItsAngeloWhereWinnerAngeloStands()
	{
		World.Start("LogoOnApplicationStart");
		// The screen size is set before the map loads, so the copy's placement is measured at 1024
		// by 768.
		World.Run("screen 1024 768");
		World.Load("LevelSelection");
		GameObject winner = World.Find("WinnerAngelo");
		// Turned before the scripts start: the copy still stands upright.
		winner.transform.rotation = Quaternion.Euler(0f, 0f, 30f);
		World.Run("wait 0.1");
		// _target is a fresh copy, not the _angelo it came from. At this screen size it stands
		// where WinnerAngelo does, at (-1018, -308, -300).
		GameObject angelo = winner.GetComponent<InstantiateAnim>()._target;
		Assert.NotNull(angelo);
		Assert.NotSame(winner.GetComponent<InstantiateAnim>()._angelo.gameObject, angelo);
		Near(new Vector3(-1018f, -308f, -300f), angelo.transform.position);
		Near(winner.transform.position, angelo.transform.position);
		Assert.Equal(Quaternion.identity, angelo.transform.rotation);
	}

	[Fact]
	public void LevelRide_CameraFollows_NewStarsBurst()
	{
		World.Start("M1N4");
		// seed fixes the random sequence so the ride plays out the same each run.
		World.Run("seed 1", "wait 1.5");
		Transform cam = World.Find("Main Camera").transform, player = World.Find("Player").transform;
		Vector3 offset = new Vector3(0f, 2f, -10f); // as the scene places them
		// After four taps at the left of the screen and 0.6 s, the player is past x 5 and the
		// camera keeps the scene's offset.
		for (int i = 0; i < 4; i++) World.Run("touch 100 360 began", "touch 100 360 ended");
		World.Run("wait 0.6");
		Assert.True(player.position.x > 5f);
		Near(player.position + offset, cam.position);
		SoundManagerInGame sound = R.get._soundManager;
		// No star has burst mid-ride. After the level ends and two more seconds pass, three
		// _starExplosion sounds have played.
		Assert.Equal(0, sound._source.played.Count(c => c.name == "_starExplosion"));

		// On the right side of the screen, one touch is held for half a second and then a quick
		// tap follows. Four seconds later the level has ended.
		World.Run("wait 0.6", "touch 1000 360 began", "wait 0.5", "touch 1000 360 ended", "wait 0.9",
			"touch 1000 360 began", "touch 1000 360 ended", "wait 4");
		Assert.True(R.get.main.hasEnded);
		Near(player.position + offset, cam.position);
		World.Run("wait 2");
		Assert.Equal(3, sound._source.played.Count(c => c.name == "_starExplosion"));
		for (int i = 1; i <= 3; i++)
		{
			// The third objective's child is named StarDisabeld in the scene and the other two
			// StarDisabled, so the path is built per index.
			string star = "ObjectivesPanel/Objectif" + i + (i == 3 ? "/StarDisabeld" : "/StarDisabled") + "/Star/Particles";
			Assert.True(World.Find(star).GetComponent<ParticleSystem>().isPlaying, star);
		}
	}

	[Fact]
	public void LevelDebugScripts_CapFrameRate_ShowTouchSide_DrawColliderBounds()
	{
		World.Start("LogoOnApplicationStart");
		// A world reset keeps these: set them to something else first.
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount = 1;
		// Loading the level runs its frame-rate script, which sets 30 fps and turns vSync off.
		World.Load("M1N4");
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);

		// A left touch shows InputLeft. Releasing it and touching the right shows InputRight and
		// removes InputLeft.
		World.Run("wait 0.1", "touch 100 360 began");
		Assert.Contains("InputLeft", GUI.labels.Select(l => l.Value));
		World.Run("touch 100 360 ended", "touch 1000 360 began");
		Assert.Contains("InputRight", GUI.labels.Select(l => l.Value));
		Assert.DoesNotContain("InputLeft", GUI.labels.Select(l => l.Value));

		// Four solid cubes are drawn, one matching the Rail collider's bounds exactly. Setting
		// T_wired_F_whole_Cube switches the same four to wire cubes.
		Bounds rail = World.Find("Rail").GetComponent<BoxCollider>().bounds;
		Assert.Equal(4, Gizmos.drawn.Count(d => d.shape == "Cube"));
		Assert.Contains(Gizmos.drawn, d => d.shape == "Cube" && d.center == rail.center && d.size == rail.size);
		World.Find("Main Camera").GetComponent<ShowBoxColliderBounds>().T_wired_F_whole_Cube = true;
		World.Run("wait 0.1");
		Assert.Equal(4, Gizmos.drawn.Count(d => d.shape == "WireCube"));
		Assert.Contains(Gizmos.drawn, d => d.shape == "WireCube" && d.center == rail.center && d.size == rail.size);
	}

	[Fact]
	public void SelectionHatsTurnOnTheirOwnAxis_BoardsOnTheWorldsUp()
	{
		World.Start("Selection");
		// Tilted models show which axis each turns around.
		Quaternion tilt = Quaternion.Euler(90f, 0f, 0f);
		World.Run("wait 0.1", "click PannelButtons/Hats");
		Transform hat = World.Find("HatsContainer").GetComponentsInChildren<InfiniteRotation>()[0].transform;
		hat.rotation = tilt;
		World.Run("wait 1");
		// The hat's 45 degrees come after the tilt (tilt * spin), so it turns about its own tilted
		// up axis.
		Near(tilt * Quaternion.Euler(0f, 45f, 0f), hat.rotation);

		World.Run("click PannelButtons/Skates");
		Transform board = World.Find("SkatesContainer").GetComponentsInChildren<InfiniteRotation2>()[0].transform;
		board.rotation = tilt;
		World.Run("wait 1");
		// The board's 30 degrees come before the tilt (spin * tilt), so it turns about world up.
		Near(Quaternion.AngleAxis(30f, Vector3.up) * tilt, board.rotation);
	}

	[Fact]
	public void LotoSparksTurnWithTheWheel()
	{
		World.Start("LevelSelection");
		// Set on the container before Loto loads, so the lottery scene starts with it.
		World.Find("InformationContainer").GetComponent<PersonalisationInformation>()._freeTicket = true;
		World.Run("seed 3");
		World.Load("Loto");
		World.Run("wait 0.5", "click ButtonLoterie", "wait 2");
		Transform wheel = World.Find("Roue").transform, sparks = World.Find("ParticleRoue").transform;
		// The sparks are already turning at two seconds. At eight seconds the wheel is away from
		// identity and the sparks share its rotation.
		Assert.True(Quaternion.Angle(Quaternion.identity, sparks.rotation) > 1f);
		World.Run("wait 6");
		Assert.True(Quaternion.Angle(Quaternion.identity, wheel.rotation) > 1f);
		Near(wheel.rotation, sparks.rotation);
	}

	[Fact]
	public void LogoKeepsOneDemoSaver_PlayLoadsMap_EndDemoReturnsToLogo()
	{
		// World.Start clears DemoSavingSystem's private spawned flag, so this launch spawns a
		// saver afresh.
		World.Start();
		DemoSavingSystem saver = Savers().Single();
		World.Run("wait 0.1", "tap \"UI Root/PlayButton\"", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// It is the same instance after the map loads: the saver carried over and no second one
		// appeared.
		Assert.Same(saver, Savers().Single());

		// EndDemo returns to the logo between 2.9 and 3.1 seconds after it is added, and that load
		// does not add another saver.
		World.Find("MenuPrincipal").AddComponent<EndDemo>();
		World.Run("wait 2.9");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		World.Run("wait 0.2");
		Assert.Equal("LogoOnApplicationStart", Application.loadedLevelName);
		Assert.Same(saver, Savers().Single());
	}
}
