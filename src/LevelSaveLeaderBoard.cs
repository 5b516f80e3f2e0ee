/*
 * Forwards leaderboard upload, display and best-score requests to the GPGManager on
 * InformationContainer. Update finds that manager once and caches it together with its leaderboard
 * ID.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;

public class LevelSaveLeaderBoard : MonoBehaviour
{
    private GPGManager _gpgManagerScript;
    public string _levelLeaderBoardID;
    public UILabel _highScoreLabel;

    void Start()
    {
        _highScoreLabel = GameObject.Find("HighScoreLabel").GetComponent<UILabel>();
    }

    void Update()
    {
        // Polls every frame until InformationContainer exists; the public methods below need this
        // lookup to have succeeded first.
        if(_gpgManagerScript==null && GameObject.Find("InformationContainer") != null)
        {
            _gpgManagerScript = GameObject.Find("InformationContainer").GetComponent<GPGManager>();
            _levelLeaderBoardID = _gpgManagerScript._levelLeaderBoardID;
        }
    }

    public void UploadScore(int ii)
    {
        _gpgManagerScript.UploadAScoreToLeaderBoard(ii);
    }
    
    public void ShowScore()
    {
        _gpgManagerScript.ShowLeaderBoardUI();
    }

    public void ChangeBestScore()
    {
        // GetMaxScore loads its scores asynchronously, so the check below reads _scoreMax as it
        // stood before this request. A value of zero leaves the label unchanged.
        _gpgManagerScript.GetMaxScore();

        if(_gpgManagerScript._scoreMax!=0)
        {
            _highScoreLabel.text = ""+ _gpgManagerScript._scoreMax;
        }
    }

}
