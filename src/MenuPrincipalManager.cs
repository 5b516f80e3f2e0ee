/*
 * Drives the level-selection menu scene. Awake looks up its popups, labels and tweens by scene
 * path, locks level buttons past the saved progress, and uses saved counters and the clock to
 * decide whether to offer a free lottery video or play an interstitial ad. Player taps then go
 * through the public methods: LevelSelected fills and opens the level popup, PlayLevel loads the
 * chosen scene directly or through a bundle, and the GoTo methods switch scenes. Every scene
 * change shares the _askedForLoadingOnce guard, and popups appear and disappear through DOTween
 * scale and alpha tweens that start from the sizes Awake sets. Update times async loads, shows
 * bundle download progress and destroys this object once another scene is loaded, while state is
 * read from and written to SaveManager.singleton and the components on InformationContainer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Linq;
using DG.Tweening;

[System.Serializable]
public class MenuPrincipalManager : MonoBehaviour
{
	/// <summary>
	/// Awake copies this from the save, and it is the index of the first button
	/// ActivatePlayableLevels locks, so 10 leaves buttons 0 to 9 open.
	/// </summary>
	[HeaderAttribute("Levels settings ---------------")]
	public int _maxLevelUnlocked = 10;
	/// <summary>
	/// Buttons are sorted by name, so index order matches level order only if the names sort that
	/// way; a plain string sort puts "Level10" before "Level2".
	/// </summary>
	public GameObject[] _ListofButtons;
	public GameObject _levelMap;
	/// <summary>
	/// Scene name of the selected level: PlayLevel loads it and LevelSelected uses it as the key
	/// into _levelObjectifs, and ClosePopUpScreen clears it.
	/// </summary>
	public string _lastButtonID;
	public MoveObjectByTouch _LevelMapScriptMove;
	
	
	
	[Space(10)][HeaderAttribute("UI popup settings ---------------")]
	public GameObject _ExtraScreen;
	public string _TypeOfExtraContentName;
	
	[Space(10)][HeaderAttribute("MENU UI popup settings ---------------")]
	public GameObject _OptionsScreen;
	
	[Space(10)][HeaderAttribute("LoadingScreen settings ---------------")]
	public GameObject _LoadingScreen;
	/// <summary>
	/// Only PlayLevel's direct load sets this; while it is non-null, Update adds frame time to
	/// _timeItTookToLoad and shows the total.
	/// </summary>
	AsyncOperation async;
	public UILabel _loadingTime;
	float _timeItTookToLoad;
	GameObject _winnerAngelo;

	PersonalisationInformation _personalisationInformation;
	AllUnlockableElements _allUnlockScripts;
	GPGManager _gpgManagerScript;
	
	[HeaderAttribute("Cupcakes label ---------------")][Space(10)]
	public UILabel _labelCupcakes;
	/// <summary>
	/// Once the saved cupcake total reaches this value, Update starts the lottery pulse particles.
	/// </summary>
	public int _lotteryCost = 100;
	SaveManager _saveScript;
	
	[Space(10)][HeaderAttribute("Menu stars ---------------")]
	public GameObject _starMenu1;
	public GameObject _starMenu2;
	public GameObject _starMenu3;
	
	[Space(10)][HeaderAttribute("Level highscore ---------------")]
	public UILabel _bestLevelScore;
	public UILabel _bestLevelTime;
	
	[Space(10)][HeaderAttribute("Level highscore ---------------")]
	public UILabel _nameOfLevel;
	
	[Space(10)][HeaderAttribute("Menu Tweens ---------------")]
	public TweenScale _levelnameTween;
	public TweenScale _objectivesOfLevelTween;
	public TweenScale _scoreTween;
	public TweenAlpha _closeButtonLimitsTween;
	
	public TweenScale _optionsTween;
	public TweenAlpha _closeButtonLimitsOptionTween;

	UISprite _backPopupLoterie;
	UISprite _blackBackgroundLoterie;
	UILabel _labelPopupLoterie;
	
	UISprite _buttonPopupLoterie;
	UISprite _buttonLoterie;
	
	UISprite _buttonPopupVideo;
	UISprite _buttonPopupVideoClose;
	
	[Space(10)][HeaderAttribute("Menu FX ---------------")]
	public ParticleSystem _lotteryReady;
	
	/// <summary>
	/// PlayLevel and every GoTo method check and set this guard, so a second tap during a load
	/// starts nothing; only the failure paths of the bundle loads reset it.
	/// </summary>
	bool _askedForLoadingOnce;
	
	Purchaser _purchaser;
	
	[Space(10)][HeaderAttribute("Gameobjects to move ---------------")]
	public GameObject _cupcakesLabelGB;
	
	public GameObject _menuGB;
	
	public GameObject _achievmentGB;
	
	public GameObject _unlockGB;
	
	public GameObject _lotoGB;
	
	public GameObject _inventoryGB;
	
	public GameObject _winnerAngeloGB;
	
	[Space(10)][HeaderAttribute("Download assetBundle ---------------")]
	public GameObject _closeButtonDL;
	public GameObject _yesButtonDL;
	public GameObject _retryButtonDL;
	public GameObject _backgroundDL;
	public UILabel _textDL;
	public GameObject _downloadingPopUpDl;
	public UILabel _downloadingPopUpTextDl;
	public GameObject _goButtonDL;
	public UILabel _downloadingText;
	public UILabel _downloadingTextLoadingScreen;
	bool doneOnceHere;
	WWW download;
	
	public GameObject _buttonBuy;

	/// <summary>
	/// Order matters here: GameObject.Find only returns active objects, so the loading-screen label
	/// is found before LoadingScreen is deactivated, and the save script is read before
	/// ActivatePlayableLevels uses _maxLevelUnlocked.
	/// </summary>
	private void Awake ()
	{
		Lang.Init();
		_downloadingTextLoadingScreen = GameObject.Find ("LoadingScreen/Label").GetComponent<UILabel>();
		
		_winnerAngelo = GameObject.Find("WinnerAngelo");
		_winnerAngelo.SetActive(false);
		
		//List of screens to load
		_ListofButtons = GameObject.FindGameObjectsWithTag ("LevelButton").OrderBy(go=>go.name).ToArray();
		
		//Level map object
		_levelMap = GameObject.Find ("levelMap");
		//popup screen:
		_ExtraScreen = GameObject.Find ("ExtraScreen");
		_OptionsScreen = GameObject.Find("OptionsScreen");

		//Level map scrollView
		_LevelMapScriptMove = _levelMap.GetComponent<MoveObjectByTouch> ();
		
		//Loading Screen description
		_LoadingScreen = GameObject.Find("LoadingScreen");
		// From here the loading screen is inactive, so its children can only be reached through
		// its transform, as the next lookup does.
		_LoadingScreen.SetActive (false);

		//Time tracker of the loading screen:
		_loadingTime = _LoadingScreen.transform.FindChild("LoadingTimeLabel").GetComponent<UILabel>();
		_timeItTookToLoad = 0f;
		
		_winnerAngelo.SetActive(true);
		
		//Personnalisation information Singleton
		_personalisationInformation = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
		_allUnlockScripts = GameObject.Find("InformationContainer").GetComponent<AllUnlockableElements>();

		_labelCupcakes = GameObject.Find("Cupackes/Label").GetComponent<UILabel>();
		// The total is written once here, and nothing else in this class refreshes the label.
		_labelCupcakes.text = "" + SaveManager.singleton._totalCupcakes;
		
		//Save SINGLETON;
		_saveScript = GameObject.Find("InformationContainer").GetComponent<SaveManager>();
		// Must come before ActivatePlayableLevels, which locks buttons from this index on.
		_maxLevelUnlocked = _saveScript._maxLevelUnlocked;
		ActivatePlayableLevels();
		
		//Star gameobject for the popup screens windows
		_starMenu1 = GameObject.Find("ObjetivesOfLevel/Star1");
		_starMenu2 = GameObject.Find("ObjetivesOfLevel/Star2");
		_starMenu3 = GameObject.Find("ObjetivesOfLevel/Star3");
		
		// Stars start hidden; LevelSelected turns on only the earned ones and StarDisparitionDelay
		// hides them again.
		_starMenu1.SetActive(false);
		_starMenu2.SetActive(false);
		_starMenu3.SetActive(false);
		
		//Popups uilabels
		_bestLevelScore = GameObject.Find("BestScore/Label").GetComponent<UILabel>();
		_bestLevelTime = GameObject.Find("BestTime/Label").GetComponent<UILabel>();
		
		_nameOfLevel = GameObject.Find("ExtraScreen/LevelName/Label").GetComponent<UILabel>();
	
		//Popups Levels tweens
		_levelnameTween = GameObject.Find("ExtraScreen/LevelName").GetComponent<TweenScale>();
		_objectivesOfLevelTween = GameObject.Find("ExtraScreen/ObjetivesOfLevel").GetComponent<TweenScale>();
		_scoreTween = GameObject.Find("ExtraScreen/Score").GetComponent<TweenScale>();
		_closeButtonLimitsTween = GameObject.Find("ExtraScreen/Close_ButtonLimits").GetComponent<TweenAlpha>();
		
		//MENUS TWEENERS
		_optionsTween = GameObject.Find("OptionsScreen/BackgroundExtraScreen").GetComponent<TweenScale>();
		_closeButtonLimitsOptionTween = GameObject.Find("OptionsScreen/Close_ButtonLimits").GetComponent<TweenAlpha>();
		
		
		//LOTTERIE------------------------
		_buttonLoterie = GameObject.Find("MenuButtons/Loto").GetComponent<UISprite>();
		
		//__ POPUP LOTTERIE
		_backPopupLoterie = GameObject.Find("PopupLoterie/BackgroundPopup").GetComponent<UISprite>();
		_labelPopupLoterie = GameObject.Find("PopupLoterie/LabelLoterie").GetComponent<UILabel>();
		_buttonPopupLoterie = GameObject.Find("PopupLoterie/ButtonLoterie").GetComponent<UISprite>();
		_blackBackgroundLoterie = GameObject.Find("PopupLoterie/BlackBackground").GetComponent<UISprite>();
		
		_buttonPopupVideo = GameObject.Find("PopupLoterie/ButtonVideo").GetComponent<UISprite>();
		_buttonPopupVideoClose = GameObject.Find("PopupLoterie/ButtonClose").GetComponent<UISprite>();
		
		// Popup parts start at 0.4 scale and zero alpha, which the zero-duration tweens below
		// apply at once; ShowPopupLoterie and ShowPopupVideo grow and fade them to 1 from here,
		// and ClosePopupVideo shrinks them back to 0.4.
		_backPopupLoterie.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
		_buttonPopupLoterie.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
		
		
		//popup scales
		DOTween.ToAlpha(()=> _buttonPopupLoterie.color, x=> _buttonPopupLoterie.color = x, 0, 0f);
		DOTween.ToAlpha(()=> _buttonPopupVideo.color, x=> _buttonPopupVideo.color = x, 0, 0f);
		DOTween.ToAlpha(()=> _buttonPopupVideoClose.color, x=> _buttonPopupVideoClose.color = x, 0, 0f);
		// The dark background's sprite and button both stay off until a popup opens.
		_blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = false;
		_blackBackgroundLoterie.enabled = false;
		
		// Tutorial step: at 0 or 1 the lottery button is hidden, and at exactly 1 the lottery
		// popup also opens after 1.2 s; at 2 or more nothing changes.
		if (_saveScript._tutoGetLola <= 1)
		{
			_buttonLoterie.alpha = 0;
			if (_saveScript._tutoGetLola == 1) DOVirtual.DelayedCall(1.2f, ShowPopupLoterie);
		}
		
		// The free-ticket offer waits until the day and hour are set: 0 and 0 mean never set, M1N8
		// sets both to -1, and an offer stores its day and hour. It is further limited by ad
		// readiness and the full-game flag.
		if (_saveScript._lastDay != 0 || _saveScript._lastHour != 0)
		{
			// Worked case: saved day 12 hour 9, now day 12 hour 13 gives 13 - 9 = 4, so the offer
			// is made, while at hour 12 it waits. Any other day of the month passes at once,
			// whatever the hour.
			if (_saveScript._lastDay != System.DateTime.Now.Day || System.DateTime.Now.Hour - _saveScript._lastHour >= 4)
			{
				if (Advertisement.IsReady("lottery")&& SaveManager.singleton._completeLevelUnlocked == false )
				{
					LocalNotification.SendNotification(1, 5, "Angelo Skate Away", "You have a free ticket for the lottery!", new Color32(0xff, 0x44, 0x44, 255),
					true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
					// Storing the current day and hour restarts the wait, and the save keeps it
					// before the popup opens 1.2 s later.
					_saveScript._lastDay = System.DateTime.Now.Day;
					_saveScript._lastHour = System.DateTime.Now.Hour;
					DOVirtual.DelayedCall(1.2f, ShowPopupVideo);
					_saveScript.SaveGame();
				}
			}
		}
		
		// Shown when _videoEndLevel reaches 5 or _videoStartLevel reaches 15, for saves past level
		// 6 with a game played since launch and no full unlock. Both counters go back to 0 only
		// when the ad is shown, so they keep growing while the conditions fail.
		if (_saveScript._videoEndLevel >= 5 || _saveScript._videoStartLevel >= 15)
		{
			
			if(SaveManager.singleton._completeLevelUnlocked == false && _saveScript._maxLevelUnlocked > 6 && Advertisement.IsReady("lottery") && SaveManager.singleton._doneOneGameAfterStart)
			{
				LocalNotification.SendNotification(1, 5, "Angelo Skate Away", "You have a free ticket for the lottery!", new Color32(0xff, 0x44, 0x44, 255),
					true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
				_saveScript._videoEndLevel = 0;
				_saveScript._videoStartLevel = 0;
				Advertisement.Show("inter15");
			}
		}
		
		// Same pattern with thresholds 6 and 30 and its own counters, so both interstitials can be
		// shown in one Awake when both thresholds are met.
		if (_saveScript._videoEndLevelInter30 >= 6 || _saveScript._videoStartLevelInter30 >= 30)
		{
			
			if(SaveManager.singleton._completeLevelUnlocked == false && _saveScript._maxLevelUnlocked > 6 && Advertisement.IsReady("lottery") && SaveManager.singleton._doneOneGameAfterStart)
			{
				_saveScript._videoEndLevelInter30 = 0;
				_saveScript._videoStartLevelInter30 = 0;
				Advertisement.Show("inter30");
			}
		}
		
		_lotteryReady = GameObject.Find("MenuButtons/Loto/lottoPulse").GetComponent<ParticleSystem>();
		
		//integration monetisation
		_purchaser = GameObject.Find("InformationContainer").GetComponent<Purchaser>();

		Debug.Log(Camera.main.aspect);

		// Narrow screens move the HUD objects to fixed positions: 4:3 (1.33) and 3:2 (1.5) take
		// this branch, while 16:9 (1.78) keeps the scene layout.
		if (Camera.main.aspect <= 1.55f)
		{
			_cupcakesLabelGB.transform.localPosition = new Vector3(-947f,300,65);
			_menuGB.transform.localPosition = new Vector3(-260f,302,65);
			_achievmentGB.transform.localPosition = new Vector3(-356f,302,65);
			_unlockGB.transform.localPosition = new Vector3(-166f,302,65);
			_lotoGB.transform.localPosition = new Vector3(-215f,-263,65);
			_inventoryGB.transform.localPosition = new Vector3(-910f,-263,65);
			_winnerAngeloGB.transform.localPosition = new Vector3(-1018f,-308,-300);
		}
		
		// After a full unlock the lottery button is removed, in line with the popups that check
		// the same flag.
		if (SaveManager.singleton._completeLevelUnlocked == true)
		{
			_lotoGB.SetActive(false);
		}
		
		//Downloading assets
		_closeButtonDL = GameObject.Find("PanelErrorDownloading/Close");
		// This class shows and hides these panel parts only by scale, alpha and button enabling,
		// never by SetActive.
		_yesButtonDL = GameObject.Find("PanelErrorDownloading/Yes");
		_retryButtonDL = GameObject.Find("PanelErrorDownloading/RetryDownloadingPackage");
		_backgroundDL = GameObject.Find("PanelErrorDownloading/Background");
		_textDL = GameObject.Find("PanelErrorDownloading/Background/LabelConnectToInternet").GetComponent<UILabel>();
		
		//ActivationDownloading
		_downloadingPopUpDl = GameObject.Find("DownloadScreen/DownloadingPopUp");
		
		_downloadingPopUpTextDl = GameObject.Find("DownloadScreen/DownloadingPopUp/Text").GetComponent<UILabel>();
		
		_goButtonDL = GameObject.Find("DownloadScreen/Go");

		// The buy button is hidden too once the full game is unlocked.
		if (SaveManager.singleton._completeLevelUnlocked == true)
		{
			_buttonBuy.SetActive(false);
		}

	}


	/// <summary>
	/// Sets the saved maximum to 15 and reloads the scene so Awake rebuilds the map;
	/// ActivatePlayableLevels then locks from index 15, leaving the first 15 buttons playable.
	/// </summary>
	public void UnlockUpToLevel16()
	{
		SaveManager.singleton._maxLevelUnlocked = 15;
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// Each frame it fetches GPGManager until found, times an async load, pulses the lottery
	/// effect, removes this object outside the menu scene and shows download progress.
	/// </summary>
	void Update()
	{
		if (_gpgManagerScript == null){_gpgManagerScript = GameObject.Find("InformationContainer").GetComponent<GPGManager> ();}
		if(async != null)
		{
			Debug.Log(_timeItTookToLoad);
			_timeItTookToLoad += Time.deltaTime;
			_loadingTime.text = "time: " + _timeItTookToLoad;
		}
		
		//ask for loto
		if(Application.loadedLevelName == "LevelSelection" && SaveManager.singleton._totalCupcakes >= _lotteryCost)
		{
			LocalNotification.SendNotification(1, 7200, "Angelo Skate Away", "You have enough cupcakes to play in the lottery", new Color32(0xff, 0x44, 0x44, 255),
			true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
			// The isPlaying check keeps the effect from restarting every frame while cupcakes stay
			// at or above _lotteryCost.
			if(!_lotteryReady.isPlaying)
			{
				_lotteryReady.Play();
			}
		}
		
		// This object belongs to the menu scene only, and it destroys itself once another scene is
		// loaded.
		if (Application.loadedLevelName != "LevelSelection")
		{
			Destroy(this.gameObject);
		}
		if (Application.loadedLevelName == "LevelSelection")
		{
			// Progress 42.7 shows "Downloading: 42%" because the cast truncates; exactly 100
			// switches to "Loading...", and 0.01 or less leaves the label as it is.
			if ( SaveManager.singleton._progressBar >0.01f && SaveManager.singleton._progressBar != 100 )
			{
				_downloadingTextLoadingScreen.text = "Downloading: " + (int)SaveManager.singleton._progressBar + "%";
			}
			if ( SaveManager.singleton._progressBar == 100f )
			{
				_downloadingTextLoadingScreen.text = "Loading...";
			}
			
		}
	}
	
	//Level selected in popup screen
	public void LevelSelected(GameObject _ButtonClicked)
	{
		// A button counts as locked when its UIButton sprite has the same name that
		// ActivatePlayableLevels writes; locked taps go to the purchase flow instead of the popup.
		if (_ButtonClicked.GetComponentInChildren<UIButton>().normalSprite != "button_map_locked")
		{
			_levelnameTween.enabled = true;
			_objectivesOfLevelTween.enabled = true;
			_scoreTween.enabled = true;
			_closeButtonLimitsTween.enabled = true;
			
			// Cancels a pending StarDisparitionDelay, so reopening within 0.5 s of a close does
			// not hide the new popup's stars or zero its labels.
			StopAllCoroutines();
			
			// The string _levelID names the scene PlayLevel loads, while the numeric
			// _buttonLevelID decides in PlayLevel whether that scene comes from a bundle.
			_lastButtonID = _ButtonClicked.GetComponent<ButtonIdentifier>()._levelID;

			// Each _levelObjectifs entry, keyed by scene name, holds three flags, one per star,
			// which light the stars in order below.
			_personalisationInformation._levelID = _ButtonClicked.GetComponent<ButtonIdentifier>()._buttonLevelID;
		
			//star active
			if (_saveScript._levelObjectifs[_lastButtonID][0])
			{
				_starMenu1.SetActive(true);
			}
			if (_saveScript._levelObjectifs[_lastButtonID][1])
			{
				_starMenu2.SetActive(true);
			}
			if (_saveScript._levelObjectifs[_lastButtonID][2])
			{
				_starMenu3.SetActive(true);
			}
		
			//name of Level
			_nameOfLevel.text = _ButtonClicked.GetComponent<ButtonIdentifier>()._levelName;
			
			// Map dragging stays off while the popup is open, and ClosePopUpScreen turns it back
			// on.
			_LevelMapScriptMove.enabled = false;
			_personalisationInformation._lastLevelPlayedID = _ButtonClicked.GetComponent<ButtonIdentifier>()._buttonLevelID;
			
			_gpgManagerScript._levelLeaderBoardID = _ButtonClicked.GetComponent<ButtonIdentifier>()._leaderboardID;
			//check best score of level:
			if (_bestLevelScore.text == "0")
			{
				// The score label holds "0" while the popup is fresh, because StarDisparitionDelay
				// resets it, so it is filled once per opening.
				_bestLevelScore.text = ""+ SaveManager.singleton._personalHighScoreOftheLevel[_personalisationInformation._lastLevelPlayedID];
			}
			
			// Both lookups use _lastLevelPlayedID, which is set a few lines above from the same
			// button, so that assignment must come first. The time sits at ID - 1, where EndGameUI
			// writes it.
			_bestLevelTime.text = "" + SaveManager.singleton._personalTimeOftheLevel[_personalisationInformation._lastLevelPlayedID - 1];
		}
		else
		{
			// Locked level: records the tap for tracking, then starts the full-game purchase.
			this.GetComponent<CustomTracking>().PopUpAchat("Boutton map lock");
			_purchaser.BuyTheCompleteGame();
		}
	}
	
	
	/////FNCTION LOTERRRIIIIIE
	public void ShowPopupLoterie()
	{
		
		// The background grows from 0.4 to 1 over 0.35 s, the label fades in from 0.35 s, and the
		// button grows and fades in from 0.6 s, so the parts appear one after another. With the
		// full game unlocked, only the label text changes.
		_labelPopupLoterie.text = Lang.Get("LabelLoterie");
		
		if (SaveManager.singleton._completeLevelUnlocked == false)
		{
			_backPopupLoterie.transform.DOScale (1f,0.35f).SetEase(Ease.OutBack);
			DOTween.ToAlpha(()=> _backPopupLoterie.color, x=> _backPopupLoterie.color = x, 1f, 0.25f).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> _labelPopupLoterie.color, x=> _labelPopupLoterie.color = x, 1f, 0.25f).SetDelay(0.35f).SetEase(Ease.OutSine);
			_blackBackgroundLoterie.enabled = true;
			_buttonPopupLoterie.transform.DOScale (1,0.35f).SetEase(Ease.OutBack).SetDelay(0.6f);
			DOTween.ToAlpha(()=> _buttonPopupLoterie.color, x=> _buttonPopupLoterie.color = x, 1f, 0.25f).SetDelay(0.6f).SetEase(Ease.OutSine);
			_blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = true;
		}
	}
	
	public void ShowPopupVideo()
	{
		if (SaveManager.singleton._completeLevelUnlocked == false)
		{
			// Uses the same background and label as the lottery popup and the same 0, 0.35 and 0.6
			// s schedule, but shows the video and close buttons in place of the lottery button.
			_labelPopupLoterie.text = Lang.Get("LabelPopupVideo");
			
			_backPopupLoterie.transform.DOScale (1f,0.35f).SetEase(Ease.OutBack);
			DOTween.ToAlpha(()=> _backPopupLoterie.color, x=> _backPopupLoterie.color = x, 1f, 0.25f).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> _labelPopupLoterie.color, x=> _labelPopupLoterie.color = x, 1f, 0.25f).SetDelay(0.35f).SetEase(Ease.OutSine);
			_blackBackgroundLoterie.enabled = true;
			_buttonPopupVideo.transform.DOScale (1,0.35f).SetEase(Ease.OutBack).SetDelay(0.6f);
			DOTween.ToAlpha(()=> _buttonPopupVideo.color, x=> _buttonPopupVideo.color = x, 1f, 0.25f).SetDelay(0.6f).SetEase(Ease.OutSine);
			_buttonPopupVideoClose.transform.DOScale (1,0.35f).SetEase(Ease.OutBack).SetDelay(0.6f);
			DOTween.ToAlpha(()=> _buttonPopupVideoClose.color, x=> _buttonPopupVideoClose.color = x, 1f, 0.25f).SetDelay(0.6f).SetEase(Ease.OutSine);
			_blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = true;
		}
	}
	
	public void ClosePopUpScreen()
	{
		_lastButtonID = string.Empty;
		
		_levelnameTween.enabled = true;
		_objectivesOfLevelTween.enabled = true;
		_scoreTween.enabled = true;
		_closeButtonLimitsTween.enabled = true;
		
		_LevelMapScriptMove.enabled = true;
		
		// Stars and best labels are reset 0.5 s later, so the close tweens play with them still
		// visible; LevelSelected cancels the reset if a level is picked first.
		StartCoroutine(StarDisparitionDelay());
	}
	
	public void ShowLeaderBoardOfGPG()
	{
		Debug.Log("show leader board");
		_gpgManagerScript.ShowLeaderBoardUI();
	}
	public void ShowAchievementsrBoardOfGPG()
	{
		Debug.Log("show achievments board");
		_gpgManagerScript.ShowAchievements();
	}
	public void LogINGPG()
	{
		_gpgManagerScript.LogIn();
	}
	
	//Menu popin:
	public void PopInMenu()
	{
		// Opening and closing both enable the same two tweens; only map dragging differs, off
		// while the menu is open.
		_optionsTween.enabled = true;
		_closeButtonLimitsOptionTween.enabled = true;
		
		_LevelMapScriptMove.enabled = false;
	}
	public void PopOutMenu()
	{
		_optionsTween.enabled = true;
		_closeButtonLimitsOptionTween.enabled = true;
		
		_LevelMapScriptMove.enabled = true;
	}
	
	
	//Go to next level
	public void PlayLevel()
	{
		// Below 16 the scene named by _lastButtonID loads with LoadLevelAsync, and from 16 on it
		// goes through the bundle path. For example, _levelID 15 loads directly and 16 takes the
		// bundle path.
		if (_askedForLoadingOnce == false && _personalisationInformation._levelID < 16)
			{
				_askedForLoadingOnce = true;
				_LoadingScreen.SetActive (true);
				async = Application.LoadLevelAsync (_lastButtonID);
			}
			//Check the download
			else if (_personalisationInformation._levelID >= 16 && _askedForLoadingOnce == false)
			{
				// Once the player has accepted the download, later plays go straight to the bundle
				// loader; otherwise the download prompt opens and nothing loads yet.
				if (SaveManager.singleton._askedToDownloadM2M3Once == true)
				{
						try
						{
							GetComponent<LoadScenes>().sceneAssetBundle = "scenesm2m3";
							GetComponent<LoadScenes>().sceneName = _lastButtonID;
							GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());	
							_LoadingScreen.SetActive (true);
							_askedForLoadingOnce = true;
						}
						catch
						{
							// If any call above throws, the guard is released so the player can
							// try again, the level popup closes and the download error panel with
							// its retry button opens.
							_LoadingScreen.SetActive (false);
							_askedForLoadingOnce = false;
							//level selct
							ClosePopUpScreen ();
							DownloadNewContentOpen();
						}
				}
				else
				{
					AskForNewLevelsToBeDownloaded ();
				}
			}
	}
	
	
	public void DownloadNewContentOpen()
	{
		// The error panel's retry button, background and localized text grow and fade in over 0.15
		// s, and DownloadNewContentClose takes the same three back to scale and alpha 0.
		_retryButtonDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _retryButtonDL.GetComponent<UISprite> ().color, x => _retryButtonDL.GetComponent<UISprite> ().color = x, 1, 0.15f).SetEase (Ease.OutSine);
		
		_backgroundDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _backgroundDL.GetComponent<UISprite> ().color, x => _backgroundDL.GetComponent<UISprite> ().color = x, 1, 0.15f).SetEase (Ease.OutSine);
		
		_textDL.text = Lang.Get("PopupDownloadError");
		_textDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _textDL.color, x => _textDL.color = x, 1, 0.15f).SetEase (Ease.OutSine);
	}
	
	public void DownloadNewContentClose()
	{
		_retryButtonDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _retryButtonDL.GetComponent<UISprite> ().color, x => _retryButtonDL.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		_backgroundDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _backgroundDL.GetComponent<UISprite> ().color, x => _backgroundDL.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
			
		
		
		_textDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _textDL.color, x => _textDL.color = x, 0, 0.15f).SetEase (Ease.OutSine);
	}
	
	
	public void AskForNewLevelsToBeDownloaded()
	{
		// Switched off when the prompt last closed.
		_yesButtonDL.GetComponent<UIButton>().enabled = true;
		_closeButtonDL.GetComponent<UIButton>().enabled = true;
		// The prompt's yes and close buttons, background and text grow and fade in over 0.15 s.
		_yesButtonDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _yesButtonDL.GetComponent<UISprite> ().color, x => _yesButtonDL.GetComponent<UISprite> ().color = x, 1, 0.15f).SetEase (Ease.OutSine);
		
		_closeButtonDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _closeButtonDL.GetComponent<UISprite> ().color, x => _closeButtonDL.GetComponent<UISprite> ().color = x, 1, 0.15f).SetEase (Ease.OutSine);
		
		_backgroundDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _backgroundDL.GetComponent<UISprite> ().color, x => _backgroundDL.GetComponent<UISprite> ().color = x, 1, 0.15f).SetEase (Ease.OutSine);
		
		_textDL.text = Lang.Get("PopupDownload");
		_textDL.transform.DOScale (1, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _textDL.color, x => _textDL.color = x, 1, 0.15f).SetEase (Ease.OutSine);
	}
	
	public void AskForNewLevelsToBeDownloadedClose()
	{
		// Hides the prompt and turns off the UIButton components that
		// AskForNewLevelsToBeDownloaded enables; the dark screen is looked up by path each time
		// and faded out as well.
		_LevelMapScriptMove.enabled = true;
		
		_yesButtonDL.GetComponent<UIButton>().enabled = false;
		_yesButtonDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _yesButtonDL.GetComponent<UISprite> ().color, x => _yesButtonDL.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		_closeButtonDL.GetComponent<UIButton>().enabled = false;
		_closeButtonDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _closeButtonDL.GetComponent<UISprite> ().color, x => _closeButtonDL.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		_backgroundDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _backgroundDL.GetComponent<UISprite> ().color, x => _backgroundDL.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		
		_textDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _textDL.color, x => _textDL.color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		GameObject darkScreen = GameObject.Find("PanelErrorDownloading/Background/DarkScreen");
		DOTween.ToAlpha (() => darkScreen.GetComponent<UISprite> ().color, x => darkScreen.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
	}
	
	/// <summary>
	/// Runs when the player accepts the prompt: it starts the bundle scene load and records the
	/// acceptance so later PlayLevel calls skip the prompt. If an exception is thrown, it clears
	/// the loading screen, the guard and the acceptance, so the next play asks again.
	/// </summary>
	public void DownloadLevelsBundle()
	{
		try
		{
			GetComponent<LoadScenes>().sceneAssetBundle = "scenesm2m3";
			GetComponent<LoadScenes>().sceneName = _lastButtonID;
			GetComponent<LoadScenes>().StartCoroutine(GetComponent<LoadScenes>().StartScene());	
			_LoadingScreen.SetActive (true);
			_askedForLoadingOnce = true;
			SaveManager.singleton._askedToDownloadM2M3Once = true;
		}
		catch
		{
			_LoadingScreen.SetActive (false);
			_askedForLoadingOnce = false;
			//killPopUp
			ClosePopUpScreen ();
			DownloadNewContentOpen();
			SaveManager.singleton._askedToDownloadM2M3Once = false;
		}
	}
	
	/// <summary>
	/// Disables the Go button, shrinks and fades the downloading popup and Go button, and then
	/// saves the game.
	/// </summary>
	public void CloseDownloading()
	{
		Debug.Log("CloseEverything");
		//downloading
		_goButtonDL.GetComponent<UIButton>().enabled = false;
		_downloadingPopUpDl.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _downloadingPopUpDl.GetComponent<UISprite> ().color, x => _downloadingPopUpDl.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		_goButtonDL.transform.DOScale (0, 0.15f).SetEase (Ease.OutBack);
		DOTween.ToAlpha (() => _goButtonDL.GetComponent<UISprite> ().color, x => _goButtonDL.GetComponent<UISprite> ().color = x, 0, 0.15f).SetEase (Ease.OutSine);
		
		SaveManager.singleton.SaveGame ();
	}
	
	//unlock buttons of levels
	public void ActivatePlayableLevels()
	{
		// Looks the buttons up again instead of using Awake's list, so it works when called on its
		// own. Example: _maxLevelUnlocked 10 with 25 buttons locks indices 10 to 24 by sprite name
		// and clears their labels. Lower indices keep their scene state, a value at or above the
		// count locks nothing, and nothing is ever unlocked here.
		_ListofButtons = GameObject.FindGameObjectsWithTag ("LevelButton").OrderBy(go=>go.name).ToArray(); //sort the buttons
		for (int i = _maxLevelUnlocked; i < _ListofButtons.Length; i ++)
		{
			_ListofButtons[i].transform.FindChild(_ListofButtons[i].name).GetComponent<UISprite>().spriteName = "button_map_locked";
			_ListofButtons[i].GetComponentInChildren<UILabel>().text = string.Empty;
		}
	}

	//Scene change
	public void GoToCredits()
	{
		// The returned operation is not stored, so Update's load timer does not run for this scene
		// change.
		if (_askedForLoadingOnce == false)
		{
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevelAsync ("Credits");
		}
	}

	//Scene change
	public void GoToInventoryChars()
	{
		if (_askedForLoadingOnce == false)
		{
			// The four GoToInventory methods differ only in this type string, which goes to both
			// analytics and PersonalisationInformation before the unlock check.
			AnalyticsData._typeOfInventory = "Characters";
			GetComponent<CustomTracking>().EcranDeSelection();
			
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevel("Selection");
			_personalisationInformation._typeOfInventory = "Characters";
			_allUnlockScripts.DoUnlockCheck();
		}
	}
	
	//Scene change	
	public void GoToInventoryHats ()
	{
		if (_askedForLoadingOnce == false)
		{
			AnalyticsData._typeOfInventory = "Hats";
			GetComponent<CustomTracking>().EcranDeSelection();
			
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevel("Selection");
			_personalisationInformation._typeOfInventory = "Hats";
			_allUnlockScripts.DoUnlockCheck();
		}
	}

	public void GoToInventorySkates ()
	{
		if (_askedForLoadingOnce == false)
		{
			AnalyticsData._typeOfInventory = "Skates";
			GetComponent<CustomTracking>().EcranDeSelection();
			
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevel("Selection");
			_personalisationInformation._typeOfInventory = "Skates";
			_allUnlockScripts.DoUnlockCheck();
		}
	}
	
	public void GoToInventoryTricks()
	{
		if (_askedForLoadingOnce == false)
		{
			AnalyticsData._typeOfInventory = "Tricks";
			GetComponent<CustomTracking>().EcranDeSelection();
			
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevel("Selection");
			_personalisationInformation._typeOfInventory = "Tricks";
			_allUnlockScripts.DoUnlockCheck();
		}
	}
	
	public void GoToLoto()
	{
		if (_askedForLoadingOnce == false)
		{
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevel("Loto");
		}
	}
	
	/// <summary>
	/// Same as GoToLoto, except the ticket is flagged as free first; CallbackVideo calls it after a
	/// fully watched ad.
	/// </summary>
	public void GoToLotoFree()
	{
		if (_askedForLoadingOnce == false)
		{
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			_personalisationInformation._freeTicket = true;
			Application.LoadLevel("Loto");
		}
	}

	public void GoToLeaderBoard()
	{
		if (_askedForLoadingOnce == false)
		{
			_askedForLoadingOnce = true;
			_LoadingScreen.SetActive (true);
			Application.LoadLevel("LeaderBoard");
		}
	}
	
	/// <summary>
	/// Resets the level popup 0.5 s after a close: it hides all three stars and sets both labels
	/// back to "0", the value LevelSelected reads as not yet filled.
	/// </summary>
	IEnumerator StarDisparitionDelay()
	{
		yield return new WaitForSeconds (.5f);
		_starMenu1.SetActive(false);
		_starMenu2.SetActive(false);
		_starMenu3.SetActive(false);
		_bestLevelScore.text = "0";
		_bestLevelTime.text = "0";
	}

	/// <summary>
	/// Unlocks everything through SaveManager, then reloads the current scene so Awake applies the
	/// full-unlock checks to the buttons, the lottery and the buy button.
	/// </summary>
	public void UnlockAllLevels()
	{
		SaveManager.singleton.UnlockAllGameContent ();
		
		Application.LoadLevel (Application.loadedLevelName);
	}
	
	/// <summary>
	/// Records the popup as closed without a view, fades the background, label and both video
	/// buttons out over 0.15 s, and shrinks the buttons back to the 0.4 start scale from Awake; the
	/// dark background is turned off again.
	/// </summary>
	public void ClosePopupVideo()
	{
		
		if (SaveManager.singleton._completeLevelUnlocked == false)
		{
			
			AnalyticsData._rewardedVideoRegardeePopUp = false;
			GetComponent<CustomTracking>().PopFreeLoterie();
			
			DOTween.ToAlpha(()=> _backPopupLoterie.color, x=> _backPopupLoterie.color = x, 0, 0.15f).SetEase(Ease.InSine);
			DOTween.ToAlpha(()=> _labelPopupLoterie.color, x=> _labelPopupLoterie.color = x, 0, 0.15f).SetEase(Ease.InSine);
			_buttonPopupVideo.transform.DOScale (0.4f,0.15f).SetEase(Ease.InSine);
			DOTween.ToAlpha(()=> _buttonPopupVideo.color, x=> _buttonPopupVideo.color = x, 0, 0.15f).SetEase(Ease.InSine);
			_buttonPopupVideoClose.transform.DOScale (0.4f,0.15f).SetEase(Ease.InBack);
			DOTween.ToAlpha(()=> _buttonPopupVideoClose.color, x=> _buttonPopupVideoClose.color = x, 0, 0.15f).SetEase(Ease.InSine);
			
			_blackBackgroundLoterie.transform.GetComponent<UIButton>().enabled = false;
			_blackBackgroundLoterie.enabled = false;
			
			_buttonPopupVideoClose.enabled = false;
			}
		
	}
	
	public void ShowVideo()
	{
		AnalyticsData._rewardedVideoRegardeePopUp = true;
		GetComponent<CustomTracking>().PopFreeLoterie();
		
		// Tracking runs even when no ad is ready, and in that case nothing else happens and the
		// popup stays open.
		if (Advertisement.IsReady("lottery"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("lottery", options);
		}
	}
	
	/// <summary>
	/// Only a finished view grants the free lottery; a skip or a failure closes the popup with no
	/// reward.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				CallbackVideo();
			break;
				
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				ClosePopupVideo();
			break;
				
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				ClosePopupVideo();
			break;

		}
	}
	
	public void CallbackVideo()
	{
		GoToLotoFree();
	}
	
	/// <summary>
	/// Only records the buy tap for tracking; unlike a locked-level tap in LevelSelected, no
	/// purchase starts here.
	/// </summary>
	public void UseBuyButton()
	{
		this.GetComponent<CustomTracking>().PopUpAchat("Boutton achat");
	}
}
