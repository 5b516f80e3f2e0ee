/*
 * Runs the end-of-level screen, the pause menu and the pre-game objectives panel of a level scene,
 * using DOTween for scaling and camera shakes. Init must run first: it finds most widgets by
 * hierarchy path, hides the ones that start off, and sizes the three-entry
 * _justCompletedObjectives list. UIEndGamePlay, called with "Game Over" or "Win", fills labels,
 * stars and buttons, updates records on SaveManager.singleton and then saves. On a win it starts
 * PlayAnimationWin, which reveals the stars flagged in _justCompletedObjectives. NextLevel,
 * ReplayLevel and GoToLevelSelection share the one-shot _askedForSceneLoadOnce flag, so only the
 * first of them starts a load. An async load stored in async makes Update count and show the
 * loading time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class EndGameUI : MonoBehaviour {

	[Header("Type of menu Name UI ---------------")]
	public UILabel _typeOfScreenLabelName;

	[Header("Objectifs UI ---------------")]
	[Space(10)]
	public UILabel _objectifLabelName1;
	public UILabel _objectifLabelName2;
	public UILabel _objectifLabelName3;

	[Space(10)]
	[Header("Stars Animator ---------------")]
	public GameObject _goldStar1;
	public GameObject _goldStar2;
	public GameObject _goldStar3;
	
	[Header("LoadingScreen settings ---------------")]
	[Space(10)]
	public UILabel _UI_loadingTimeLabel;
	public GameObject _loadingScreen;
	/// <summary>
	/// Set only by the LoadLevelAsync calls in ReplayLevel and GoToLevelSelection. While it is
	/// non-null, Update adds each frame's time to _timeItTookToLoad and writes it to the loading
	/// label.
	/// </summary>
	AsyncOperation async;
	float _timeItTookToLoad;

	[Space(10)]
	[Header("Score settings ---------------")]
	public GameObject _scoreScore;
	public UILabel _scoreScoreLabel;
	public UILabel _scoreCupcakesLabel;
	public UILabel _scoreTimeLabel;

	[Header("Next and levelselection Buttons ---------------")]
	[Space(10)]
	public GameObject _nextLevelButton;
	public GameObject _levelSelectionButton;
	public GameObject _replayLevelWinButton;
	public GameObject _replayGameOverButton;

	[Header("Next and levelselection Buttons ---------------")]
	[Space(10)]
	public bool _paused;
	public GameObject _pauseMenu;

	[Space(10)]
	[Header("Starter Objectifs settings ---------------")]
	public GameObject _ObjectifsMenu;
	public GameObject _ObjHUDBackground;
	public GameObject _ObjHUDButton;

	[Header("Angelo in UI animated ---------------")]
	[Space(10)]
	public Animator _angeloAnimatorUI;
	public GameObject _angeloUI;

	[Header("UI Root HUD ---------------")]
	[Space(10)]
	public GameObject _hudInGamePanel;
	/// <summary>
	/// Checker marks on the pre-game objectives panel. These are separate objects from
	/// _goldStar1..3 on the end panel, and the names differ only in case.
	/// </summary>
	public GameObject _GoldStar1;
	public GameObject _GoldStar2;
	public GameObject _GoldStar3;
	public GameObject _informationContainer;
	public UILabel _highScoreLabel;
	/// <summary>
	/// Not looked up in Init, so it must already be assigned before PlayAnimationWin instantiates
	/// it.
	/// </summary>
	public GameObject _particlesWin;
	public GameObject _targetAngeloFXWin;
	public GameObject _cameraUI;
	/// <summary>
	/// Set by whichever of NextLevel, ReplayLevel or GoToLevelSelection runs first, and never reset
	/// in this class. Later presses of those buttons on this component do nothing.
	/// </summary>
	bool _askedForSceneLoadOnce = false;
	/// <summary>
	/// _objCountTotal, _assetToCollect and _objCount are not found in Init, so they must be
	/// assigned beforehand. UIEndGamePlay and PauseLevel use them directly.
	/// </summary>
	public GameObject _objCountTotal;
	public GameObject _assetToCollect;
	public GameObject _objCount;
	/// <summary>
	/// Keeps PlaySoundDeath from starting more than once per component.
	/// </summary>
	bool _doneSoundDeathOnce;

	/// <summary>
	/// One flag per objective. UIEndGamePlay sets a flag when that objective is completed for the
	/// first time in a win, and PlayAnimationWin reads the flags and clears some of them.
	/// </summary>
	List<bool> _justCompletedObjectives = new List<bool>();

	/// <summary>
	/// Must run before every other method, because they all rely on the fields filled here.
	/// GameObject.Find returns null for a missing or inactive object, so a renamed path makes the
	/// following GetComponent or SetActive throw.
	/// </summary>
	public void Init()
	{
		_typeOfScreenLabelName = GameObject.Find("EndLevelUI/TypeOfMenuName").GetComponent<UILabel>();
		_objectifLabelName1 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif1/Label").GetComponent<UILabel>();
		_objectifLabelName2 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif2/Label").GetComponent<UILabel>();
		_objectifLabelName3 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif3/Label").GetComponent<UILabel>();
		
		_replayLevelWinButton = GameObject.Find("EndLevelUI/ObjectivesPanel/ReplayWin");
		_replayGameOverButton = GameObject.Find("EndLevelUI/ObjectivesPanel/Replay");
		
		_loadingScreen = GameObject.Find("LoadingScreen");
		// Hidden right after lookup. GameObject.Find cannot see inactive objects, so the object
		// has to be found while still active and disabled only afterwards.
		_loadingScreen.SetActive(false);
		_UI_loadingTimeLabel = _loadingScreen.transform.FindChild("LoadingTimeLabel").GetComponent<UILabel>();
		_timeItTookToLoad = 0;


		_scoreScore = GameObject.Find("EndLevelUI").transform.FindChild("ScorePanel").gameObject;
		_highScoreLabel = GameObject.Find("EndLevelUI/ScorePanel/HighScoreLabel").GetComponent<UILabel>();
		_scoreCupcakesLabel = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/Cupcakes/Label").GetComponent<UILabel>();
		_scoreScoreLabel = _scoreScore.transform.FindChild("Label").GetComponent<UILabel>();
		_scoreTimeLabel = GameObject.Find("EndLevelUI/CupcakesAndTimePanel/Timer/Label").GetComponent<UILabel>();

		_nextLevelButton = GameObject.Find("EndLevelUI/ObjectivesPanel/NextLevel");

		_levelSelectionButton = GameObject.Find("EndLevelUI/ObjectivesPanel/Home");

		_pauseMenu = GameObject.Find("PauseMenuHUD");
		// Same find-then-hide order as the loading screen. PauseLevel shows the menu again.
		_pauseMenu.SetActive(false);
		
		// STARS
		_goldStar1 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif1/StarDisabled/Star");
		_goldStar2 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif2/StarDisabled/Star");
		_goldStar3 = GameObject.Find("EndLevelUI/ObjectivesPanel/Objectif3/StarDisabeld/Star");
		
		// End-panel stars start hidden. UIEndGamePlay turns on the ones whose objectives are done.
		_goldStar1.SetActive(false);
		_goldStar2.SetActive(false);
		_goldStar3.SetActive(false);

		_ObjectifsMenu = GameObject.Find("ObjHUD");
		_ObjHUDBackground = GameObject.Find("ObjHUD/Background");
		_ObjHUDButton = GameObject.Find("ObjHUD/StartGame");
		
		// THIS IS FOR ANGELO UI
		_angeloUI = GameObject.Find("EndLevelUI/WinnerAngelo");
		_targetAngeloFXWin = GameObject.Find("EndLevelUI/TargetFXWin");
		
		_hudInGamePanel = GameObject.Find("UI Root/HUD");
		// The in-game HUD stays hidden until CloseObjectivesMenuUI, or a resume from pause, shows
		// it.
		_hudInGamePanel.SetActive(false);
		
		_GoldStar1 = GameObject.Find("ObjHUD/Obj1/BackChecker");
		_GoldStar2 = GameObject.Find("ObjHUD/Obj2/BackChecker");
		_GoldStar3 = GameObject.Find("ObjHUD/Obj3/BackChecker");
		
		_GoldStar1.SetActive(false);
		_GoldStar2.SetActive(false);
		_GoldStar3.SetActive(false);
		
		// The pre-game checkers reflect objectives already saved for this scene. The save data is
		// indexed by the loaded scene name and then by objective index 0 to 2.
		if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
		{
			_GoldStar1.SetActive(true);
		}
		if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
		{
			_GoldStar2.SetActive(true);
		}
		if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
		{
			_GoldStar3.SetActive(true);
		}

		//REGROUP THE OBJECTIFS THAT HAVE JUST BEEN COMPLETED
		for(int i = 0; i < 3; i++)
		{
			_justCompletedObjectives.Add(false);
		}
		// Nearly every method below reads PersonalisationInformation or MusicSound from this
		// object.
		_informationContainer = GameObject.Find("InformationContainer");
		_cameraUI = GameObject.Find("UI Root/Camera");
	}

	/// <summary>
	/// Runs every frame. If the selected path is P, it looks for
	/// EndLevelUI/WinnerAngelo/P(Clone)/P_rig and takes the Animator under it. The empty catch
	/// swallows a failed lookup and keeps the previous Animator, which UIEndGamePlay and
	/// PlayAnimationWin then use.
	/// </summary>
	void Update()
	{
		try {
			_angeloAnimatorUI = GameObject.Find("EndLevelUI/WinnerAngelo/"+_informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath+"(Clone)/"+_informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath+"_rig").GetComponentInChildren<Animator>();
		}
		catch {
		}

		// Only true after this component started an async load. NextLevel's synchronous load
		// leaves the timer untouched.
		if (async != null)
		{
			Debug.Log(_timeItTookToLoad);
			_timeItTookToLoad += Time.deltaTime;
			_UI_loadingTimeLabel.text = "time: "+_timeItTookToLoad;
		}
	}

	/// <summary>
	/// Raises _levelID by one, then loads the LevelSelection scene with the synchronous LoadLevel.
	/// It does not restore Time.timeScale or the music volume the way the other two loaders do.
	/// </summary>
	public void NextLevel()
	{
		if (_askedForSceneLoadOnce == false)
		{
			_askedForSceneLoadOnce = true;
			_informationContainer.GetComponent<PersonalisationInformation>()._levelID = _informationContainer.GetComponent<PersonalisationInformation>()._levelID + 1;
			
			// Stops every tear particle system and sets its renderer's sortingOrder to 0.
			// ReplayLevel and GoToLevelSelection repeat the same steps.
			ParticleSystem[] Tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i < Tears.Length; i++)
			{
				Tears[i].Stop();
				Tears[i].GetComponent<Renderer>().sortingOrder = 0;
			}

			_loadingScreen.SetActive(true);

			// The scene switch takes effect after this frame, so the two lines below still run on
			// the current scene's objects.
			Application.LoadLevel("LevelSelection");
			_angeloUI.SetActive(false);
			_hudInGamePanel.SetActive(false);
		}
	}

	/// <summary>
	/// Reloads the current scene. A _levelID below 16 uses LoadLevelAsync by scene index. A
	/// _levelID of 16 or more hands the load to LoadScenes with a bundle name and the current scene
	/// name.
	/// </summary>
	public void ReplayLevel()
	{
		if (_askedForSceneLoadOnce == false)
		{
			_askedForSceneLoadOnce = true;

			ParticleSystem[] Tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i < Tears.Length; i++)
			{
				Tears[i].Stop();
				Tears[i].GetComponent<Renderer>().sortingOrder = 0;
			}

			// For example, _levelID 15 takes this branch and sets async, so the loading timer
			// ticks. _levelID 16 takes the else branch, where async stays null and the timer label
			// does not change.
			if (_informationContainer.GetComponent<PersonalisationInformation>()._levelID < 16) {
				// Time.timeScale and the music's volume are restored before loading, since PauseLevel
				// may have left them at 0.
				Time.timeScale = 1f;
				_informationContainer.GetComponent<MusicSound>()._source.volume = .25f;
				
				_loadingScreen.SetActive(true);
				async = Application.LoadLevelAsync(Application.loadedLevel);
				
				_angeloUI.SetActive(false);
				_hudInGamePanel.SetActive(false);
				
				// Cleared before the reload. The second branch does the same.
				_informationContainer.GetComponent<PersonalisationInformation>()._doneOnceInGame = false;
			}
			else if (_informationContainer.GetComponent<PersonalisationInformation>()._levelID >= 16)
			{
				// LOAD THE ASSET BUNDLE CONTAINING THE SCENE
				GetComponent<LoadScenes>().sceneAssetBundle = "scenesm2m3";
				
				// NAME OF SCENE INSIDE ASSET BUNDLE
				GetComponent<LoadScenes>().sceneName = Application.loadedLevelName;
				// The coroutine runs on the LoadScenes component. sceneAssetBundle and sceneName
				// must be set before it starts, as they are on the lines above.
				GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());
				
				Time.timeScale = 1f;
				_informationContainer.GetComponent<MusicSound>()._source.volume = .25f;
				
				_loadingScreen.SetActive(true);
				
				_angeloUI.SetActive(false);
				_hudInGamePanel.SetActive(false);
				
				_informationContainer.GetComponent<PersonalisationInformation>()._doneOnceInGame = false;
			}
		}
	}

	/// <summary>
	/// Unlike NextLevel, this leaves _levelID unchanged and loads asynchronously, so Update shows
	/// the loading time. It does not touch the in-game HUD panel.
	/// </summary>
	public void GoToLevelSelection()
	{
		if (_askedForSceneLoadOnce == false)
		{
			_askedForSceneLoadOnce = true;

			ParticleSystem[] Tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i < Tears.Length; i++)
			{
				Tears[i].Stop();
				Tears[i].GetComponent<Renderer>().sortingOrder = 0;
			}

			Time.timeScale = 1f;
			_informationContainer.GetComponent<MusicSound>()._source.volume = .25f;
			_loadingScreen.SetActive(true);
			_angeloUI.SetActive(false);
			
			async = Application.LoadLevelAsync("LevelSelection");
		}
	}

	/// <summary>
	/// Expects "Game Over" or "Win". Any other string skips the switch but still writes the
	/// objective descriptions and saves. It needs Init done and an Animator already found by
	/// Update.
	/// </summary>
	public void UIEndGamePlay(string _TypeOfEnding)
	{
		SaveManager.singleton._doneOneGameAfterStart = true;

		GameObject.Find("InformationContainer").GetComponent<MusicSound>()._source.Stop();

		// Shrinks the three in-game counters to zero over 0.25 s. The InBack ease first moves
		// slightly past the start before shrinking.
		_objCount.transform.DOScale(0,0.25f).SetEase(Ease.InBack);
		_objCountTotal.transform.DOScale(0,0.25f).SetEase(Ease.InBack);
		// GetComponentInChildren<Transform> also matches the object's own Transform, so this
		// scales _assetToCollect itself.
		_assetToCollect.transform.GetComponentInChildren<Transform>().DOScale(0,0.25f).SetEase(Ease.InBack);

		switch (_TypeOfEnding)
		{
			case "Game Over":

			_typeOfScreenLabelName.text = "Game over";

			_nextLevelButton.SetActive(false);
			_levelSelectionButton.SetActive(true);

			// Score and time come from this run. On a loss the cupcake label reads 0, and no
			// cupcakes are added to any total.
			_scoreScoreLabel.text = "" + R.get.main.hiddenScore;
			_scoreCupcakesLabel.text = "0";
			_scoreTimeLabel.text = "" + (int)R.get.main.timerLevel;

			_hudInGamePanel.SetActive(false);
			
			_replayGameOverButton.SetActive(true);
			_replayLevelWinButton.SetActive(false);

			_angeloAnimatorUI.Play("angelo_lose");

			// Tear particles start playing, and TearsPlay detaches their parent object 0.75 s
			// later.
			ParticleSystem[] Tears = _informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i < Tears.Length; i++)
			{
				Tears[i].Play();
			}

			StartCoroutine(TearsPlay());

			if (! _doneSoundDeathOnce)
			{
				StartCoroutine(PlaySoundDeath());
			}

			// Runs only while the label still reads "0", so a repeat call keeps the first value.
			// For example, with a saved best of 1200 and a run score of 1500, both the record and
			// the label become 1500. With a run score of 900, the label shows 1200.
			if (_highScoreLabel.text == "0")
			{
				if (SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] < R.get.main.hiddenScore)
				{
					SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] = R.get.main.hiddenScore;
					_highScoreLabel.text = "" + R.get.main.hiddenScore;
				}
				else
				{
					_highScoreLabel.text = "" + SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID];
				}
			}
			else
			{
				Debug.Log(_highScoreLabel.text);
			}
			
			// On a loss, stars show only the objectives already saved, never ones from this run.
			if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
			{
				_goldStar1.SetActive(true);
			}
			if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
			{
				_goldStar2.SetActive(true);
			}
			if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
			{
				_goldStar3.SetActive(true);
			}
			
			// Counts losses since the last win. The Win branch reports this count and resets it to
			// 0.
			AnalyticsData._numberOfDeaths++;

			break;
			
			
			case "Win":
			// *************************************************************************************************************************************************
			// Achievement 1, 100, 1K, 5K and 10K Cupcakes made: every tier reached, since one win can
			// pass several.
			Achievement._cupcakesCount = Achievement._cupcakesCount + R.get.main.totalCupcake;
			if (Achievement._cupcakesCount >= 1 && Achievement._cupcakesCount < 100) {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
			} else if (Achievement._cupcakesCount >= 100 && Achievement._cupcakesCount < 1000) {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
			} else if (Achievement._cupcakesCount >= 1000 && Achievement._cupcakesCount < 5000) {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
				SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
			} else if (Achievement._cupcakesCount >= 5000 && Achievement._cupcakesCount < 10000) {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
				SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
				SaveManager.singleton.AchievmentNotification(Achievement._ach5000Cupcakes);
			} else if (Achievement._cupcakesCount >= 10000) {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
				SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
				SaveManager.singleton.AchievmentNotification(Achievement._ach5000Cupcakes);
				SaveManager.singleton.AchievmentNotification(Achievement._ach10000Cupcakes);
			}
			// Achievement First time choosing Lola as persona
			if (_informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath == "Lola"  ) {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLola);
			}
			// Achievement First time choosing Victor as persona
			else if (_informationContainer.GetComponent<PersonalisationInformation>()._playerSelectedPath == "Victor") {
				SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeSherwood);
			}
			// Achievement Change skate.
			if (_informationContainer.GetComponent<PersonalisationInformation>()._skateSelectedPath != "skate") {
				SaveManager.singleton.AchievmentNotification(Achievement._achChangeSkate);
			}
			// Achievement Change Hat.
			if (_informationContainer.GetComponent<PersonalisationInformation>()._hatSelectedPath != "No_hat") {
				SaveManager.singleton.AchievmentNotification(Achievement._achChangeHat);
			}
			// Played for the first time.
			if (SaveManager.singleton._neverHavePlayedGame == false) {
				SaveManager.singleton._neverHavePlayedGame = true;
			}
			// Achievement First time finishing level 1.
			if (Application.loadedLevelName == "M1N1"  ) {
				SaveManager.singleton.AchievmentNotification(Achievement._achLevel1Complete);
			}
			// END ACHIEVEMENTS
			// *************************************************************************************************************************************************


			_ObjectifsMenu.SetActive(false);
			
			_typeOfScreenLabelName.text = "You Win!";

			// The next-level button shows if objective 0 is done now or was saved earlier.
			// Otherwise the home button takes its place.
			if (R.get.objManager.objectives[0].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
			{
				_nextLevelButton.SetActive(true);
				_levelSelectionButton.SetActive(false);
				_replayGameOverButton.SetActive(false);
			}
			else
			{
				_nextLevelButton.SetActive(false);
				_levelSelectionButton.SetActive(true);
				_replayLevelWinButton.SetActive(false);
			}
			
			_scoreScoreLabel.text = "" + R.get.main.hiddenScore;
			_scoreCupcakesLabel.text = "" + R.get.main.totalCupcake;
			_scoreTimeLabel.text = "" + (int)R.get.main.timerLevel;
			
			
			// Stars show for objectives done in this run or saved earlier. First-time completions
			// are hidden again further down so the animation can reveal them.
			if (R.get.objManager.objectives[0].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0])
			{
				_goldStar1.SetActive(true);
			}
			if (R.get.objManager.objectives[1].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1])
			{
				_goldStar2.SetActive(true);
			}
			if (R.get.objManager.objectives[2].completed || SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2])
			{
				_goldStar3.SetActive(true);
			}
			
			
			// Starts before the save loop below sets _justCompletedObjectives. The coroutine's
			// first statement waits 0.75 s, so it reads the flags after they are set.
			StartCoroutine(PlayAnimationWin());
			
			_hudInGamePanel.SetActive(false);
			
			// Only completing objective 0 in this run can unlock a level. For example, _levelID 4
			// with _maxLevelUnlocked 4 raises the maximum to 5 and sets _unlockNewLevel. A replay
			// with the maximum already at 5 changes nothing.
			if (R.get.objManager.objectives[0].completed)
			{				
				_informationContainer.GetComponent<PersonalisationInformation>()._canTranslate = true;
			
				if (SaveManager.singleton._maxLevelUnlocked < _informationContainer.GetComponent<PersonalisationInformation>()._levelID + 1)
				{
					SaveManager.singleton._maxLevelUnlocked = _informationContainer.GetComponent<PersonalisationInformation>()._levelID+1;
					_informationContainer.GetComponent<PersonalisationInformation>()._unlockNewLevel = true;
				}
			}

			
			// PUT IN SAVE THE NEW OBJECTIFS IF COMPLETED
			
			if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0] == false)
			{
				SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0] = R.get.objManager.objectives[0].completed;
				if (R.get.objManager.objectives[0].completed)
				{
					AnalyticsData._objectiveNumber = 0;
					AnalyticsData._actualLevelName = "" + Application.loadedLevelName;
					
					GetComponent<CustomTracking>().ObjectiveUnlock();
					// Only objective 0 increments _lastLevelUnlockedStars.
					SaveManager.singleton._lastLevelUnlockedStars++;

					_justCompletedObjectives[0] = true;
					_goldStar1.SetActive(false);
				}
			}
			
			if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1] == false)
			{
				SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1] = R.get.objManager.objectives[1].completed;
				if (R.get.objManager.objectives[1].completed)
				{
					AnalyticsData._objectiveNumber = 1;
					AnalyticsData._actualLevelName = "" + Application.loadedLevelName;
					
					GetComponent<CustomTracking>().ObjectiveUnlock();

					_justCompletedObjectives[1] = true;
					_goldStar2.SetActive(false);
				}
			}
			
			if (SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2] == false)
			{
				SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2] = R.get.objManager.objectives[2].completed;
				if (R.get.objManager.objectives[2].completed)
				{
					AnalyticsData._objectiveNumber = 2;
					AnalyticsData._actualLevelName = "" + Application.loadedLevelName;
					
					GetComponent<CustomTracking>().ObjectiveUnlock();

					_justCompletedObjectives[2] = true;

					_goldStar3.SetActive(false);
				}
			}
			
			// Only wins add cupcakes to the saved total.
			SaveManager.singleton._totalCupcakes =  SaveManager.singleton._totalCupcakes + R.get.main.totalCupcake;

			// *******************************
			
			if (_highScoreLabel.text == "0")
			{
				if (SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] < R.get.main.hiddenScore)
				{
					SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID] = R.get.main.hiddenScore;
					_highScoreLabel.text = "" + R.get.main.hiddenScore;
				}
				else
				{
					_highScoreLabel.text = "" + SaveManager.singleton._personalHighScoreOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID];
				}
			}
			else
			{
				Debug.Log(_highScoreLabel.text);
			}

			if (Application.loadedLevelName == "M1N4" && SaveManager.singleton._tutoGetLola == 0)
			{
				SaveManager.singleton._tutoGetLola = 1;
			}

			// Only when the scene is M1N8 and both saved values are 0. Both are then set to -1.
			if (Application.loadedLevelName == "M1N8" && SaveManager.singleton._lastDay == 0 && SaveManager.singleton._lastHour == 0)
			{
				SaveManager.singleton._lastHour = -1;
				SaveManager.singleton._lastDay = -1;
			}

			SaveManager.singleton._videoEndLevel++;
			SaveManager.singleton._videoEndLevelInter30++;
			// The index here is _lastLevelPlayedID minus one, so an ID of 3 writes slot 2. The
			// high-score list is indexed by the ID itself. The stored time is finalTimerLevel
			// truncated to int.
			SaveManager.singleton._personalTimeOftheLevel[_informationContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID-1] = (int)R.get.main.finalTimerLevel;
			
			AnalyticsData._actualLevelName = "" + Application.loadedLevelName;
			
			// Reports the deaths counted by earlier Game Over calls for this level name, then
			// resets the count.
			GetComponent<CustomTracking>().DeathByLevel();
			
			AnalyticsData._numberOfDeaths = 0;

			break;
		}


		// Runs on every call, after the switch. It reads exactly three objectives.
		_objectifLabelName1.text = R.get.objManager.objectives[0].desc;
		_objectifLabelName2.text = R.get.objManager.objectives[1].desc;
		_objectifLabelName3.text = R.get.objManager.objectives[2].desc;


		// One save at the end persists every SaveManager change made above.
		SaveManager.singleton.SaveGame();
	}
	
	/// <summary>
	/// Each call toggles pause. Pausing sets the music and four player sources to 0, sets
	/// Time.timeScale to 0 and swaps the HUD for the pause menu. Resuming sets fixed levels (music
	/// 0.25, player sources 0.75) rather than the values in use before the pause.
	/// </summary>
	public void PauseLevel()
	{
		_paused = !_paused;
		
		if (_paused == true)
		{
			_informationContainer.GetComponent<MusicSound>()._source.volume = 0;
			R.get.player.GetComponent<SoundManagerInGame>()._source.volume = 0;
			R.get.player.GetComponent<SoundManagerInGame>()._sourceGrind.volume = 0;
			R.get.player.GetComponent<SoundManagerInGame>()._sourceGroundRolling.volume = 0;
			R.get.player.GetComponent<SoundManagerInGame>()._sourceUpdateScore.volume = 0;

			// With timeScale 0, scaled time stops. WaitForSeconds coroutines and
			// Time.deltaTime-based updates stay frozen until the resume branch sets it back to 1.
			Time.timeScale = 0f;
			_pauseMenu.SetActive(true);
			_hudInGamePanel.SetActive(false);

			_objCount.SetActive(false);
			_objCountTotal.SetActive(false);
			_assetToCollect.SetActive(false);
		}
		
		// A separate if rather than else, but after the flip exactly one of the two branches runs.
		if (_paused == false)
		{
			Time.timeScale = 1f;
			_informationContainer.GetComponent<MusicSound>()._source.volume = .25f;
			R.get.player.GetComponent<SoundManagerInGame>()._source.volume = 0.75f;
			R.get.player.GetComponent<SoundManagerInGame>()._sourceGrind.volume = 0.75f;
			R.get.player.GetComponent<SoundManagerInGame>()._sourceGroundRolling.volume = 0.75f;
			R.get.player.GetComponent<SoundManagerInGame>()._sourceUpdateScore.volume = 0.75f;
			
			_pauseMenu.SetActive(false);
			_hudInGamePanel.SetActive(true);

			_objCount.SetActive(true);
			_objCountTotal.SetActive(true);
			_assetToCollect.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hides only the background and start button of the objectives panel, leaving the rest of it
	/// visible. It then shows the in-game HUD that Init hid.
	/// </summary>
	public void CloseObjectivesMenuUI()
	{
		_ObjHUDBackground.SetActive(false);
		_ObjHUDButton.SetActive(false);
		_hudInGamePanel.SetActive(true);
	}

	/// <summary>
	/// Shows newly earned stars one per beat, 0.5 s apart, after a 0.75 s delay. Flags in
	/// _justCompletedObjectives pick which stars animate. Star 1 is only checked in the first beat,
	/// and stars 2 and 3 clear their flag when shown early, so the later checks skip them. Each
	/// reveal also shakes the UI camera.
	/// </summary>
	IEnumerator PlayAnimationWin()
	{
		yield return new WaitForSeconds(0.75f);
		
		// Plays the clip on the Animator that Update found, then spawns the win particles at the
		// target's position and rotation.
		_angeloAnimatorUI.Play("angelo_win");
		
		GameObject particlesWinClone;
		particlesWinClone = Instantiate(_particlesWin, _targetAngeloFXWin.transform.position, _targetAngeloFXWin.transform.rotation) as GameObject;
		R.get._soundManager.PlaySound(R.get._soundManager._win);

		// With flags {true, true, true}, the three beats show stars 1, 2 and 3 in turn. With
		// {false, true, true}, beat one shows star 2 and clears its flag, beat two shows star 3
		// and clears its flag, and beat three shows nothing.
		if (_justCompletedObjectives[0])
		{
			_goldStar1.SetActive(true);
			_goldStar1.GetComponent<TweenAlpha>().enabled = true;
			_goldStar1.GetComponent<TweenScale>().enabled = true;

			// Shakes the UI camera position for 0.5 s with strength 0.025, 25 vibrations and
			// randomness 90, ignoring the Z axis. It starts 0.55 s after this beat.
			DOTween.Shake(()=> _cameraUI.transform.position, x=> _cameraUI.transform.position = x, 0.50f, 0.025f, 25,90,true).SetDelay(0.55f);
		}
		else if (_justCompletedObjectives[1])
		{
			_goldStar2.SetActive(true);
			_goldStar2.GetComponent<TweenAlpha>().enabled = true;
			_goldStar2.GetComponent<TweenScale>().enabled = true;
			_justCompletedObjectives[1] = false;
			DOTween.Shake(()=> _cameraUI.transform.position, x=> _cameraUI.transform.position = x, 0.50f, 0.025f, 25,90,true).SetDelay(0.55f);
		}
		else if (_justCompletedObjectives[2])
		{
			_goldStar3.SetActive(true);
			_goldStar3.GetComponent<TweenAlpha>().enabled = true;
			_goldStar3.GetComponent<TweenScale>().enabled = true;
			_justCompletedObjectives[2] = false;

			DOTween.Shake(()=> _cameraUI.transform.position, x=> _cameraUI.transform.position = x, 0.50f, 0.025f, 25,90,true).SetDelay(0.55f);
		}
		
		// WaitForSeconds uses scaled time, so the beats rely on Time.timeScale not being 0 on the
		// end screen.
		yield return new WaitForSeconds(0.5f);
		
		if (_justCompletedObjectives[1])
		{
			_goldStar2.SetActive(true);
			_goldStar2.GetComponent<TweenAlpha>().enabled = true;
			_goldStar2.GetComponent<TweenScale>().enabled = true;

			DOTween.Shake(()=> _cameraUI.transform.position, x=> _cameraUI.transform.position = x, 0.50f, 0.025f, 25,90,true).SetDelay(0.55f);
		}
		else if (_justCompletedObjectives[2])
		{
			_goldStar3.SetActive(true);
			_goldStar3.GetComponent<TweenAlpha>().enabled = true;
			_goldStar3.GetComponent<TweenScale>().enabled = true;
			_justCompletedObjectives[2] = false;

			DOTween.Shake(()=> _cameraUI.transform.position, x=> _cameraUI.transform.position = x, 0.50f, 0.025f, 25,90,true).SetDelay(0.55f);
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if (_justCompletedObjectives[2])
		{
			_goldStar3.SetActive(true);
			_goldStar3.GetComponent<TweenAlpha>().enabled = true;
			_goldStar3.GetComponent<TweenScale>().enabled = true;

			DOTween.Shake(()=> _cameraUI.transform.position, x=> _cameraUI.transform.position = x, 0.50f, 0.025f, 25,90,true).SetDelay(0.55f);
		}
	}

	/// <summary>
	/// After 0.75 s, the tear object is unparented and keeps its world position instead of
	/// following its former parent.
	/// </summary>
	IEnumerator TearsPlay()
	{
		yield return new WaitForSeconds(0.75f);
		
		_informationContainer.GetComponent<PersonalisationInformation>()._tearsGameObject.transform.parent = null;
	}

	/// <summary>
	/// The flag is set before anything else, so any later call in the same or a following frame is
	/// blocked. The player's main source is stopped, the crash sound plays, and the game-over sound
	/// follows 0.75 s later.
	/// </summary>
	IEnumerator PlaySoundDeath()
	{
		_doneSoundDeathOnce = true;
		
		R.get.player.GetComponent<SoundManagerInGame>()._source.Stop();
		R.get._soundManager.PlaySound(R.get._soundManager._crash);
		
		yield return new WaitForSeconds(0.75f);
		
		R.get._soundManager.PlaySound(R.get._soundManager._gameOver);
	}
}
