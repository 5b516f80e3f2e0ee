/*
 * Wraps Google Play Games sign-in, leaderboard and achievement calls made through Unity's Social
 * API. Awake activates the Play Games platform before Start logs in, so Social calls reach that
 * platform. A successful login sets _loggedIN and reports achievements from Achievement's
 * counters. Every other public method checks _loggedIN first; when the player is not logged in, it
 * calls PopUPNotLogged instead, which on the LevelSelection scene animates an error panel in and
 * freezes dragging on the level map. GetMaxScore fills _scoreMax asynchronously, and
 * LevelSaveLeaderBoard reads it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;

public class GPGManager : MonoBehaviour
{
    /// <summary>
    /// Leaderboard used by every score call here; LevelSaveLeaderBoard copies this value once it
    /// finds this component.
    /// </summary>
    public string _levelLeaderBoardID;
    /// <summary>
    /// Stays 0 until a GetMaxScore callback returns at least one score.
    /// </summary>
    public int _scoreMax;
    /// <summary>
    /// Written only by the authentication callback and by SignOut.
    /// </summary>
    public bool _loggedIN;
    public UILabel _notLoggedText;
    public GameObject _closeButtonGB, _backgroundGB, _blackscreenGB;
    public MoveObjectByTouch _levelMapScriptMove;

    void Awake()
    {
        // Activation makes Play Games the active Social platform; it runs in Awake so that it
        // comes before the Social calls in Start.
        PlayGamesPlatform.Activate();
    }

    void Start()
    {
        // Calls OpenGame on the CustomTracking component of the same object before login starts;
        // if that component is absent, the call throws and LogIn never runs.
        GetComponent<CustomTracking>().OpenGame();
        LogIn();
    }

    void Update()
    {
        
    }

    public void LogIn()
    {
        //Authenticate if localplayer not authenticated yet
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("You've logged successfully");
                // The first-time achievement is reported on every successful login, followed by
                // all the counter-based achievements.
                SaveManager.singleton.AchievmentNotification(Achievement._achFirstTime);
                CheckAchievements();
                // Set after CheckAchievements, which does not read this flag.
                _loggedIN=true;
            }
            else
            {
                Debug.Log("Not logged");
                _loggedIN=false;
            }
        });
    }

    public void UploadAScoreToLeaderBoard(int i)
    {
        if(_loggedIN)
        {
            // The callback is empty, so the result of the upload is neither checked nor shown.
            Social.ReportScore(i, _levelLeaderBoardID, (bool success) =>
            {

            });
        }
        else
        {
            PopUPNotLogged();
        }
    }
    public void ShowLeaderBoardUI()
    {
        if(_loggedIN)
        {
            // Opens the view of this one leaderboard directly on the Play Games instance rather
            // than the generic Social UI.
            PlayGamesPlatform.Instance.ShowLeaderboardUI(_levelLeaderBoardID);
        }
        else
        {
            PopUPNotLogged();
        }
    }

    public void ShowAchievements()
    {
        if(_loggedIN)
        {
        Social.ShowAchievementsUI();
        }
        else
        {
            PopUPNotLogged();
        }
    }


    public void SignOut()
    {
        if(_loggedIN)
        {
        PlayGamesPlatform.Instance.SignOut();
        // The flag is cleared only when the player was signed in; calling this again while signed
        // out shows the popup.
        _loggedIN = false;
        }
        else
        {
            PopUPNotLogged();
        }
    }

    public void GetMaxScore()
    {
        if(_loggedIN)
        {
            // Scores arrive in the callback, so _scoreMax has not changed yet when this method
            // returns.
            Social.LoadScores(_levelLeaderBoardID, scores =>
            {
                // An empty result leaves _scoreMax at its previous value.
                if (scores.Length > 0)
                {
                    Debug.Log("Got " + scores.Length + " scores");
                    string myScores = "Leaderboard:\n";
                    foreach (IScore score in scores)
                        myScores += "\t" + score.userID + " " + score.formattedValue + " " + score.date + "\n";
                    Debug.Log(myScores);

                    //Save the maximum value of score
                    _scoreMax = (int)scores[0].value;
                }
                else
                {
                    Debug.Log("No scores loaded");
                }
            });
        }
        else
        {
            PopUPNotLogged();
        }   
    }

    public void PopUPNotLogged()
    {
        // The popup exists only on the LevelSelection scene; in any other scene, the not-logged-in
        // case has no visible effect.
        if(Application.loadedLevelName == "LevelSelection")
        {
            // Each element is found by its full hierarchy path on every call; if the panel is
            // missing, Find returns null and the next access throws.
            _notLoggedText = GameObject.Find("PanelErrorDownloading/Background/LabelConnectToInternet").GetComponent<UILabel>();
            _closeButtonGB = GameObject.Find("PanelErrorDownloading/Close");
            _backgroundGB = GameObject.Find("PanelErrorDownloading/Background");
            _blackscreenGB = GameObject.Find("PanelErrorDownloading/Background/DarkScreen");
            _notLoggedText.text = Lang.Get("PopupGPS");
            // Its Close was switched off when the popup last closed.
            _closeButtonGB.GetComponent<UIButton>().enabled = true;
            //Tween things
            _closeButtonGB.transform.DOScale(1,0.25f).SetEase(Ease.OutBack);
            _backgroundGB.transform.DOScale(1,0.25f).SetEase(Ease.OutBack);
            _notLoggedText.transform.DOScale(1,0.25f).SetEase(Ease.OutBack);
            DOTween.ToAlpha(
                    () => _backgroundGB.GetComponent<UISprite>().color,
                    x => _backgroundGB.GetComponent<UISprite>().color = x,
                    1f,
                    0.15f).SetEase(Ease.OutSine);
            DOTween.ToAlpha(
                    () => _closeButtonGB.GetComponent<UISprite>().color,
                    x => _closeButtonGB.GetComponent<UISprite>().color = x,
                    1f,
                    0.15f).SetEase(Ease.OutSine);
            DOTween.ToAlpha(
                    () => _notLoggedText.color,
                    x => _notLoggedText.color = x,
                    1f,
                    0.15f).SetEase(Ease.OutSine);
            DOTween.ToAlpha(
                    () => _blackscreenGB.GetComponent<UISprite>().color,
                    x => _blackscreenGB.GetComponent<UISprite>().color = x,
                    0.65f,
                    0.15f).SetEase(Ease.OutSine);
            _levelMapScriptMove = GameObject.Find("levelMap").GetComponent<MoveObjectByTouch>();
            // Disabling MoveObjectByTouch stops the map from being dragged behind the popup; this
            // class never re-enables it.
            _levelMapScriptMove.enabled=false;
        }
    }

    /// <summary>
    /// Each category is an else-if ladder checked from its highest threshold down, so the first
    /// tier matched reports its own identifier and every lower one in that category. For example, a
    /// _jumpCount of 600 matches the 500 tier and reports the first, 50 and 500 jump identifiers. A
    /// count below a category's lowest threshold reports nothing for that category.
    /// </summary>
    public void CheckAchievements()
    {
        //Cupcakes Achievement
        if(Achievement._cupcakesCount >= 10000)
        {
            // 10000 or more reports all five cupcake identifiers.
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
            SaveManager.singleton.AchievmentNotification(Achievement._ach5000Cupcakes);
            SaveManager.singleton.AchievmentNotification(Achievement._ach10000Cupcakes);
        }
        else if(Achievement._cupcakesCount >= 5000)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
            SaveManager.singleton.AchievmentNotification(Achievement._ach5000Cupcakes);
        }
        else if(Achievement._cupcakesCount >= 1000)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Cupcakes);
        }
        else if(Achievement._cupcakesCount >= 100)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Cupcakes);
        }
        else if(Achievement._cupcakesCount >= 1)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstCupcake);
        }

        //Perfects Achievement
        if(Achievement._perfectsCount >= 1000)
        {
            // The perfects ladder starts at 25, with no identifier for a single perfect.
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Perfects);
        }
        else if(Achievement._perfectsCount >= 500)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Perfects);
        }
        else if(Achievement._perfectsCount >= 100)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
        }
        else if(Achievement._perfectsCount >= 50)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
        }
        else if(Achievement._perfectsCount >= 25)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
        }

        //Grinds Achievement
        if(Achievement._grindsCount >= 5000)
        {
            // The grinds ladder has four identifiers, from 50 to 5000, and none for a first grind.
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Grinds);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Grinds);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Grinds);
            SaveManager.singleton.AchievmentNotification(Achievement._ach5000Grinds);
        }
        else if(Achievement._grindsCount >= 1000)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Grinds);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Grinds);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Grinds);
        }
        else if(Achievement._grindsCount >= 500)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Grinds);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Grinds);
        }
        else if(Achievement._grindsCount >= 50)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Grinds);
        }

        //Jumps Achievement
        if(Achievement._jumpCount >= 5000)
        {
            // The jumps ladder reports from a single jump up to 5000.
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstJump);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Jumps);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Jumps);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Jumps);
            SaveManager.singleton.AchievmentNotification(Achievement._ach5000Jumps);
        }
        else if(Achievement._jumpCount >= 1000)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstJump);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Jumps);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Jumps);
            SaveManager.singleton.AchievmentNotification(Achievement._ach1000Jumps);
        }
        else if(Achievement._jumpCount >= 500)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstJump);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Jumps);
            SaveManager.singleton.AchievmentNotification(Achievement._ach500Jumps);
        }
        else if(Achievement._jumpCount >= 50)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstJump);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Jumps);
        }
        else if(Achievement._jumpCount >= 1)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstJump);
        }

        //Lottery Achievement
        if(Achievement._lotteryCount >= 50)
        {
            // The lottery ladder uses thresholds of 1, 10, 25 and 50.
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
            SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Lottery);
            SaveManager.singleton.AchievmentNotification(Achievement._ach50Lottery);
        }
        else if(Achievement._lotteryCount >= 25)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
            SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
            SaveManager.singleton.AchievmentNotification(Achievement._ach25Lottery);
        }
        else if(Achievement._lotteryCount >= 10)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
            SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
        }
        else if(Achievement._lotteryCount >= 1)
        {
            SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
        }

        //First Level Achievement
        if(SaveManager.singleton._maxLevelUnlocked > 1)
            {
                // A _maxLevelUnlocked above 1 is taken to mean level 1 has been completed.
                SaveManager.singleton.AchievmentNotification(Achievement._achLevel1Complete);
            }
    }
}
