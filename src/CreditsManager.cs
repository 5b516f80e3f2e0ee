/*
 * Controls the credits screen. Awake finds the loading-screen object by name, hides it and
 * enlarges it on narrower aspect ratios. GoToMenuLevels shows it before loading the
 * level-selection scene, and another button opens an external store page.
 */
using UnityEngine;

public class CreditsManager : MonoBehaviour {

    [Header("LoadingScreen settings ---------------")]
    public GameObject _LoadingScreen;



	// Use this for initialization
	void Awake()
    {
        _LoadingScreen = GameObject.Find("LoadingScreen");

        _LoadingScreen.SetActive(false);

        //ajustement largeur LoadingScreen sur les IPAD

        if (Camera.main.aspect <= 1.55f)
        {
            // Example: a 4:3 screen has aspect 1.33 and is scaled by 1.3, while 16:9 (1.78) keeps
            // its scale.
            _LoadingScreen.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
	}

	// Update is called once per frame
	void Update () {

	}

    public void GoToMenuLevels()
    {
        _LoadingScreen.SetActive(true);

        Application.LoadLevel("LevelSelection");
    }

    public void GoToPlayStoreForHarePort()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hareport.crazyflight&hl=fr");
    }
}
