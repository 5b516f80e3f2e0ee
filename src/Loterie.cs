/*
 * Runs a prize-wheel lottery screen. A spin costs 100 cupcakes unless a free ticket is held, and
 * ClickButtonGo picks and grants the prize at once, then tweens the wheel and arrow while the
 * result popup is staged. The prize code stored in result drives every later step: the wheel's
 * stop angle, the prize model, the popup layout in ShowPopupResult, the sounds, and where
 * ClickButtonLink navigates. okSpin acts as the lock; it is cleared when a spin starts and set
 * again only by EndClosePopup, which each popup-closing path reaches through a tween completion
 * callback. After a cupcake prize, ClosePopupResult offers a rewarded video whose outcome decides
 * whether the next spin is free, and scene changes go through LoadLevelAsync while Update shows
 * the elapsed load time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

using UnityEngine.Advertisements;

public class Loterie : MonoBehaviour {

    public UISprite roue;
    public UISprite blackBackground;

    public UISprite resultBackground;
    public UISprite resultFX;
    public UIButton buttonGo;
    public UILabel resultText;
    public UILabel resultName;
    public UILabel resultNumber;

    public UILabel totalCupcake;

    public UILabel priceCupcake;

    public UILabel textVideo;

    public UISprite buttonContinue;
    public UISprite buttonLink;
    public UISprite spriteCupcake;

    public UISprite videoBackground;
    public UISprite buttonVideo;
    public UISprite buttonCloseVideo;



    public GameObject modelGain;
    public GameObject modelGain2;
    public GameObject arrowCont;


    /// <summary>
    /// Animator state suffixes for a won trick, copied from the trick entry in ClickButtonGo and
    /// later played as "trick" plus this value on the character and skate models.
    /// </summary>
    private string trickAnimChar = "1";
    private string trickAnimSkate = "1";

    public GameObject priceCont;

    public ParticleSystem particleRoue;

    /// <summary>
    /// okSpin gates both spinning and leaving to the home scene. stopArrowFlick ends the arrow
    /// flick loop, and resultOn enables the per-frame popup rotations in Update. free means the
    /// next spin costs nothing, and okShowVideo allows the video offer after a cupcake prize.
    /// </summary>
    private bool okSpin, stopArrowFlick, resultOn, free, okShowVideo;
    /// <summary>
    /// timeArrowFlick is the pause between arrow flicks and grows from 0 to 0.6 seconds during a
    /// spin. modelBaseScale is the prize model prefab's original x scale, reused as the target
    /// scale of its pop-in.
    /// </summary>
    private float timeArrowFlick, modelBaseScale;

    /// <summary>
    /// Prize code for the current spin: 0 character, 1 hat, 2 skate, 3 cupcakes, 4 trick. The
    /// number 3 is never a locked-item prize, and many branches test result != 3 to choose the item
    /// layout.
    /// </summary>
    private int result;

    private SaveManager save;
    private AllUnlockableElements unlocks;
    private PersonalisationInformation persoInfo;


    /// <summary>
    /// Displayed count used by ReduceCounter for the countdown animation; it is separate from
    /// save._totalCupcakes, which is already reduced by the time the countdown runs.
    /// </summary>
    private float _numberOfCupcakes = 100;
    private float _numberOfCupcakesToReduce = 100;


    /// <summary>
    /// Non-null only after a scene load has started, which is what makes Update start counting and
    /// displaying load time.
    /// </summary>
    private AsyncOperation async = null;
    public GameObject _LoadingScreen;
    public UILabel _loadingTime;
    private float _timeItTookToLoad;

    /// <summary>
    /// Spawn point for the cupcake-spend effect; Start may move it on narrow screens before any
    /// spin uses it.
    /// </summary>
    private GameObject _cupcakesFXposition;
    public GameObject _cupcakesFXprefab;
    public GameObject _cupcakesFXprefabIPAD;


    private SoundManagerLoto _sounds;

    void Awake()
    {
        // Runs in Awake so the language table is ready before Start calls Lang.Get for the header
        // label.
        Lang.Init();
    }


    void Start () {
        _sounds = GetComponent<SoundManagerLoto>();

        _LoadingScreen = GameObject.Find("LoadingScreen");
        _LoadingScreen.SetActive(false);
        // The loading screen is found and deactivated first, so its child label has to be looked
        // up through the reference kept here; GameObject.Find would no longer see it once it is
        // inactive.
        _loadingTime = _LoadingScreen.transform.FindChild("LoadingTimeLabel").GetComponent<UILabel>();
        _timeItTookToLoad = 0.0f;

        okSpin = true;

        // Zero-duration alpha tweens make these four buttons invisible at once; the popup code
        // later fades them back to 1.
        DOTween.ToAlpha(() => buttonContinue.color, x => buttonContinue.color = x, 0, 0);
        DOTween.ToAlpha(() => buttonLink.color, x => buttonLink.color = x, 0, 0);
        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0);
        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0);

        save = GameObject.Find("InformationContainer").GetComponent<SaveManager>();
        unlocks = GameObject.Find("InformationContainer").GetComponent<AllUnlockableElements>();
        persoInfo = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();

        _cupcakesFXposition = GameObject.Find("CupcakesFXposition");

        // A free ticket stored in the shared PersonalisationInformation is consumed on entry, so
        // it yields exactly one free spin in this visit.
        if (persoInfo._freeTicket)
        {
            persoInfo._freeTicket = false;
            free = true;
        }
        else
        {
            free = false;
        }
        UpdateButtonLoterie();

        okShowVideo = true;

        particleRoue.Stop();
        // Reads the saved total directly; ReduceCounter animates this label down later and resets
        // it to the saved value.
        totalCupcake.text = "" + save._totalCupcakes;


        _headerGB = GameObject.Find("Header");
        _cupcakesPanelGB = GameObject.Find("CupcakePanel");
        _priceContGB = GameObject.Find("PriceCont");

        _buttonLoterieGB = GameObject.Find("ButtonLoterie");
        _homeGB = GameObject.Find("ButtonHome");
        _cupcakesFXGB = GameObject.Find("CupcakesFXposition");

        Debug.Log(Camera.main.aspect);

        // An aspect ratio of 1.55 or less covers narrower screens such as 4:3 (1.33), which get
        // this alternate layout. Wider screens such as 16:9 (1.78) keep the scene layout. ClickButtonGo
        // uses the same threshold to pick the effect prefab.
        if (Camera.main.aspect <= 1.55f)
        {
            _headerGB.transform.localPosition = new Vector3(180, 326, 0);
            _cupcakesPanelGB.transform.localPosition = new Vector3(-505, 265, 0);
            _priceContGB.transform.localPosition = new Vector3(318, -22, 0);

            _buttonLoterieGB.transform.localPosition = new Vector3(141, -11, 0);
            _homeGB.transform.localPosition = new Vector3(413, -293, 0);
            _cupcakesFXGB.transform.localPosition = new Vector3(-7.78f, 5.37f, 2.7f);
        }

        // The header label's scene text is used as the Lang key and replaced by its translation.
        _headerGB.GetComponentInChildren<UILabel>().text = Lang.Get(_headerGB.GetComponentInChildren<UILabel>().text);


        //ANALYTICS
        AnalyticsData._compteurLotoPayante = 0;
        // Both spin counters are reset for each visit to this scene, so they count paid and free
        // spins for this visit only.
        AnalyticsData._compteurLotoGratuite = 0;

        GetComponent<CustomTracking>().LoterieEnter();
    }


    void UpdateButtonLoterie()
    {
        // Price label and Go button state: a free spin always enables the button, otherwise it is
        // enabled only with at least 100 cupcakes. For example, 99 dims the price to 0.35 alpha
        // and disables the button.
        if (free)
        {
            priceCont.GetComponentInChildren<UILabel>().text = Lang.Get("Free");
            buttonGo.isEnabled = true;
        }
        else
        {
            priceCont.GetComponentInChildren<UILabel>().text = "100";
            if (save._totalCupcakes < 100)
            {
                priceCupcake.alpha = 0.35f;
                buttonGo.isEnabled = false;
            }
            else
            {
                priceCupcake.alpha = 1;
                buttonGo.isEnabled = true;
            }
        }
    }


	// Update is called once per frame
	void Update () {

        // While a scene loads, accumulates frame time into the loading label, so it shows seconds
        // since LoadLevelAsync was called.
        if (async != null)
        {
     
            Debug.Log(_timeItTookToLoad);
            _timeItTookToLoad += Time.deltaTime;  
            _loadingTime.text = "time: " + _timeItTookToLoad;
        }

        // While the result popup is open, the glow sprite turns 12 degrees per second, and a skate
        // or hat prize model slowly turns as well.
        if (resultOn)
        {
            resultFX.transform.Rotate(0, 0, 12 * Time.deltaTime);

            if (result == 2)
            {
                modelGain.transform.RotateAround(modelGain.transform.forward, 0.5f * Time.deltaTime );

            }

            if (result == 1)
            {
                modelGain.transform.RotateAround(Vector3.up, 0.5f * Time.deltaTime);

            }
        }


        // The home button is hidden every frame until the tutorial step reaches 2; ClickButtonGo
        // sets that value when Lola is won.
        if (SaveManager.singleton._tutoGetLola != 2)
        {
            _homeGB.SetActive(false);
        }
        else
        {
            _homeGB.SetActive(true);
        }
    }



    public void ClickButtonGo()
    {
        // Repeats the affordability check from UpdateButtonLoterie, and okSpin blocks a second
        // spin until EndClosePopup runs.
        if (save._totalCupcakes >= 100 || free) {

            if (okSpin) {

                // The count is incremented before the checks, so the first spin hits 1. At each
                // milestone (1, 10, 25, 50) every lower milestone notification is sent again along
                // with the new one.
                Achievement._lotteryCount++;

                if (Achievement._lotteryCount == 1)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                }
                else if (Achievement._lotteryCount == 10)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
                }
                else if (Achievement._lotteryCount == 25)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach25Lottery);
                }
                else if (Achievement._lotteryCount == 50)
                {
                    SaveManager.singleton.AchievmentNotification(Achievement._achFirstTimeLottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach10Lottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach25Lottery);
                    SaveManager.singleton.AchievmentNotification(Achievement._ach50Lottery);
                }

                _sounds.PlaySound(_sounds._lotoWheel);

                if (!free)
                {
                    _sounds.PlaySound(_sounds._lotoSpendCupcakes);

                    // Snapshots the total before the 100 is deducted, so the countdown starts from
                    // the old value. For example, 250 shows 230, 210, 190, 170, 150 before
                    // settling on the saved 150.
                    _numberOfCupcakes = save._totalCupcakes;
                    _numberOfCupcakesToReduce = 100;
                    save._totalCupcakes -= 100;
                    // Stops any countdown chain still running from an earlier spin so two chains
                    // do not write the label at once.
                    StopAllCoroutines();
                    StartCoroutine(ReduceCounter());



                    // Same 1.55 aspect threshold as the layout switch in Start; narrow screens get
                    // the alternate effect prefab.
                    if (Camera.main.aspect <= 1.55f)
                    {
                        GameObject fx = Instantiate(_cupcakesFXprefabIPAD, _cupcakesFXposition.transform.position, _cupcakesFXprefab.transform.rotation) as GameObject;
                    }
                    else
                    {
                        GameObject fx = Instantiate(_cupcakesFXprefab, _cupcakesFXposition.transform.position, _cupcakesFXprefab.transform.rotation) as GameObject;
                    }




                    //ANALYTICS
                    AnalyticsData._compteurLotoPayante ++;

                }
                else
                {
                    AnalyticsData._compteurLotoGratuite++;

                    // A free spin uses up the free flag, so UpdateButtonLoterie goes back to the
                    // paid price after the popup closes.
                    free = false;
                }

                okSpin = false;

                // The wheel is reset to zero before the relative rotation below, so the final
                // angle depends only on the chosen prize.
                roue.transform.rotation = Quaternion.identity;

                // Builds a weighted draw: each prize category is added only while it still has
                // locked items, and cupcakes (3) are added twice. With all four categories
                // available the list is [0,1,2,4,3,3], giving cupcakes 2 in 6 and each item type 1
                // in 6. With everything unlocked it is [3,3], so cupcakes are always won.
                List<int> possibilities = new List<int>();
                if (unlocks._lockedCharacters.Count >= 1)
                {
                    possibilities.Add(0);
                }
                if (unlocks._lockedHats.Count >= 1)
                {
                    possibilities.Add(1);
                }
                if (unlocks._lockedSkates.Count >= 1)
                {
                    possibilities.Add(2);
                }
                if (unlocks._lockedTricks.Count >= 1)
                {
                    possibilities.Add(4);
                }
          
                possibilities.Add(3);
                possibilities.Add(3);

                result = possibilities[Random.Range(0, possibilities.Count)];

                // Tutorial step 1 forces a character win; the branch below then grants Lola
                // specifically.
                if (save._tutoGetLola == 1)
                {
                    result = 0;
                }

                float roundForLastAngle = 0;

                switch (result)
                {
                    case 0:
                        // Each prize case sets its wheel segment angle plus up to 3 degrees of
                        // jitter so the stop point varies inside the segment.
                        roundForLastAngle = -83 + Random.Range(-3f, 3f);

                        int indexChar = 0;
                        if (save._tutoGetLola != 1)
                        {
                            // Picks a random locked path name and finds its entry in the full list
                            // to mark it unlocked. If no entry matches, indexChar stays 0 and the
                            // first character is displayed.
                            int toUnlockChar = Random.Range(0, unlocks._lockedCharacters.Count);
                            for (int i = 0; i < unlocks._listOfCharacters.Count; i++)
                            {
                                if (unlocks._listOfCharacters[i]._itemPathName == unlocks._lockedCharacters[toUnlockChar])
                                {
                                    unlocks._listOfCharacters[i]._itemUnlocked = true;
                                    unlocks._unlockedCharacters.Add(unlocks._listOfCharacters[i]._itemPathName);
                                    indexChar = i;

                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < unlocks._listOfCharacters.Count; i++)
                            {
                                if (unlocks._listOfCharacters[i]._itemPathName == "Lola")
                                {
                                    _doneLolaTutoInThisScene = true;
                                    unlocks._listOfCharacters[i]._itemUnlocked = true;
                                    unlocks._unlockedCharacters.Add(unlocks._listOfCharacters[i]._itemPathName);
                                    indexChar = i;
                                }
                            }
                            // Advancing the tutorial to 2 ends the forced win and lets Update show
                            // the home button.
                            save._tutoGetLola = 2;
                            
                        }
                        //gagné perso
                        resultText.text = "WonChar";
                        resultName.text = unlocks._listOfCharacters[indexChar]._itemName;

                        // Prize models are spawned from Resources by category folder and path
                        // name, then kept inactive until ShowPopupResult reveals them.
                        modelGain = Instantiate(Resources.Load("Characters/" + unlocks._listOfCharacters[indexChar]._itemPathName)) as GameObject;
                        modelGain.transform.position = new Vector3(0.1f, -1.65f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

                        // The prefab scale is saved before doubling, because ShowPopupResult
                        // scales the model back up to modelBaseScale * 2.
                        modelBaseScale = modelGain.transform.localScale.x;

                        modelGain.transform.localScale = new Vector3(modelBaseScale *2, modelBaseScale *2, modelBaseScale *2);

                        

                        modelGain.SetActive(false);

                        // The link button's sprites are switched to match the prize category;
                        // ClickButtonLink opens the matching inventory.
                        buttonLink.spriteName = "button_character";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_character";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_character";

                        GetComponent<CustomTracking>().LoterieWin("Character");

                        // The unlock is saved as soon as it is chosen, before any animation plays,
                        // so leaving the scene mid-spin does not lose it.
                        save.SaveGame();
                        unlocks.DoUnlockCheck();

                        break;
                    case 1:
                        roundForLastAngle = -22.5f + Random.Range(-3f, 3f);

                        int toUnlockHat = Random.Range(0, unlocks._lockedHats.Count);
                        int indexHat = 0;
                        for (int i = 0; i < unlocks._listOfHats.Count; i++)
                        {
                            if (unlocks._listOfHats[i]._itemPathName == unlocks._lockedHats[toUnlockHat])
                            {
                                unlocks._listOfHats[i]._itemUnlocked = true;
                                unlocks._unlockedHats.Add(unlocks._listOfHats[i]._itemPathName);
                                indexHat = i;
                            }
                        }
                        //gagné chapeau
                        resultText.text = "WonHat";
                        resultName.text = unlocks._listOfHats[indexHat]._itemName;

                        modelGain = Instantiate(Resources.Load("Hats/" + unlocks._listOfHats[indexHat]._itemPathName)) as GameObject;
                        modelGain.transform.position = new Vector3(0.05f, -0.1f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(-10, 11, 5));
                        modelGain.transform.localScale = new Vector3(2, 2, 2);

                        modelGain.SetActive(false);

                        buttonLink.spriteName = "button_hat";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_hat";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_hat";


                        GetComponent<CustomTracking>().LoterieWin("Hats");

                        save.SaveGame();
                        unlocks.DoUnlockCheck();

                        break;
                    case 2:
                        roundForLastAngle = -37 + Random.Range(-3f, 3f);

                        int toUnlockSkate = Random.Range(0, unlocks._lockedSkates.Count);
                        int indexSkate = 0;
                        for (int i = 0; i < unlocks._listOfSkates.Count; i++)
                        {
                            if (unlocks._listOfSkates[i]._itemPathName == unlocks._lockedSkates[toUnlockSkate])
                            {
                                unlocks._listOfSkates[i]._itemUnlocked = true;
                                unlocks._unlockedSkates.Add(unlocks._listOfSkates[i]._itemPathName);
                                indexSkate = i;
                            }
                        }
                        //gagné skate
                        resultText.text = "WonBoard";
                        resultName.text = unlocks._listOfSkates[indexSkate]._itemName;

                        modelGain = Instantiate(Resources.Load("Skates/" + unlocks._listOfSkates[indexSkate]._itemPathName)) as GameObject;
                        modelGain.transform.position = new Vector3(0.33f, 0.4f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(-21, 75, 4.5f));
                        modelGain.transform.localScale = new Vector3(1, 1, 1);

                        modelGain.SetActive(false);

                        buttonLink.spriteName = "button_skate";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_skate";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_skate";

                        GetComponent<CustomTracking>().LoterieWin("Skate");

                        save.SaveGame();
                        unlocks.DoUnlockCheck();

                        break;
                    case 3:
                        roundForLastAngle = -52 + Random.Range(-3f, 3f);

                        resultText.text = "ConsolationPrize";
                        // Random.Range with int bounds excludes the upper one, so 0 to 3 each come
                        // up a quarter of the time for 25, 50, 75 or 100 cupcakes.
                        switch (Random.Range(0, 4))
                        {
                            case 0:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 25";

                                resultNumber.text = "x25";
                                // The consolation cupcakes go straight into the saved total; the
                                // label shows them when ReduceCounter finishes its delayed reset.
                                save._totalCupcakes += 25;
                                break;

                            case 1:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 50";

                                resultNumber.text = "X50";
                                save._totalCupcakes += 50;
                                break;

                            case 2:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 75";

                                resultNumber.text = "X75";
                                save._totalCupcakes += 75;
                                break;

                            case 3:
                                AnalyticsData._typeDePrixCupcakeGagne = "Cupcakes 100";

                                resultNumber.text = "X100";
                                save._totalCupcakes += 100;
                                break;
                        }

                        GetComponent<CustomTracking>().LoterieWin("Cupcakes");

                        save.SaveGame();

                        break;
                    case 4:
                        roundForLastAngle = -67 + Random.Range(-3f, 3f);

                        int toUnlockTrick = Random.Range(0, unlocks._lockedTricks.Count);
                        int indexTrick = 0;
                        for (int i = 0; i < unlocks._listOfTricks.Count; i++)
                        {
                            if (unlocks._listOfTricks[i]._trickName == unlocks._lockedTricks[toUnlockTrick])
                            {
                                unlocks._listOfTricks[i]._trickUnlocked = true;
                                unlocks._unlockedTricks.Add(unlocks._listOfTricks[i]._trickName);
                                indexTrick = i;
                            }
                        }
                        //gagné trick
                        resultText.text = "WonTrick";
                        // Tricks are shown by their _trickName, which also serves as the Lang key
                        // at the localisation step.
                        resultName.text = unlocks._listOfTricks[indexTrick]._trickName;

                        trickAnimChar = unlocks._listOfTricks[indexTrick]._characterTrick;
                        trickAnimSkate = unlocks._listOfTricks[indexTrick]._skateTrick;


                        // A trick prize is shown with a fixed character and board, each later
                        // playing the won trick's own animation state.
                        modelGain = Instantiate(Resources.Load("Characters/Angelo" )) as GameObject;
                        modelGain.transform.position = new Vector3(-0.2f, -0.6f, 3);
                        modelGain.transform.rotation = Quaternion.Euler(new Vector3(0, 105, 0));

                        modelBaseScale = modelGain.transform.localScale.x;

                        modelGain.transform.localScale = new Vector3(modelBaseScale * 1.5f, modelBaseScale * 1.5f, modelBaseScale * 1.5f);

                        modelGain.SetActive(false);


                        // The board goes into the second model slot, which only the trick path
                        // fills and which HideModel2 and EndClosePopup also handle.
                        modelGain2 = Instantiate(Resources.Load("Skates/skate")) as GameObject;
                        modelGain2.transform.position = new Vector3(0.18f, -1.3f, 3);
                        modelGain2.transform.rotation = Quaternion.Euler(new Vector3(0, 105, 0));
                        modelGain2.transform.localScale = new Vector3(2, 2, 2);

                        modelGain2.SetActive(false);



                        buttonLink.spriteName = "button_figure";
                        buttonLink.GetComponent<UIButton>().normalSprite = "button_figure";
                        buttonLink.GetComponent<UIButton>().hoverSprite = "button_figure";


                        GetComponent<CustomTracking>().LoterieWin("Tricks");

                        save.SaveGame();
                        unlocks.DoUnlockCheck();

                        break;
                }
                Debug.Log("ON EST LA");

                resultText.text = Lang.Get(resultText.text);
				// Cupcake prizes have no name; resultNumber carries their amount instead.
				if(result != 3){
					resultName.text = Lang.Get(resultName.text);
				}


                Debug.Log("ON EST LA 2");



                stopArrowFlick = false;

                timeArrowFlick = 0;
                // Tweens the flick pause from 0 to 0.6 seconds over 1.4 seconds after a 3 second
                // delay, so the arrow slows as the wheel does. On completion the arrow stops and
                // the popup opens 1.8 seconds later, 6.2 seconds after the click.
                DOVirtual.Float(timeArrowFlick, 0.6f, 1.4f, UpdateTimerFlick).OnComplete(EndArrowFlick).SetEase(Ease.OutQuad).SetDelay(3);

                // Relative turn of -1800 - angle degrees, i.e. five full turns and then the
                // segment. For a character, the angle is about -83, giving -1717 in total, which
                // ends at about 83 degrees. For a hat (-22.5) it ends at about 22.5 degrees.
                roue.transform.DORotate(new Vector3(0, 0, -1800 - roundForLastAngle), 7, RotateMode.LocalAxisAdd).SetEase(Ease.OutQuint);//1800 tours
                // Starts the arrow flick loop: ArrowTween and ArrowTween2 call each other,
                // alternating between 20 and 5 degrees until stopArrowFlick is set.
                arrowCont.transform.DORotate(new Vector3(0, 0, 20), 0.03f, RotateMode.Fast).SetEase(Ease.OutSine).OnComplete(ArrowTween);


                //particles
                particleRoue.Play();
            }
        }
    }

    void UpdateTimerFlick(float timerFlick)
    {
        // Progress callback for the flick timer; ArrowTween2 reads the value as its delay.
        timeArrowFlick = timerFlick;
    }
    void EndArrowFlick()
    {
        stopArrowFlick = true;
        // The final true argument makes the delayed call run on unscaled time.
        DOVirtual.DelayedCall(1.8f, () => ShowPopupResult(), true);
    }
    void ArrowTween()
    {
        // Each flick checks the stop flag first; once it is set, the arrow snaps back to rest and
        // the loop ends.
        if (!stopArrowFlick) {
            arrowCont.transform.DORotate(new Vector3(0, 0, 5), 0.04f, RotateMode.Fast).SetEase(Ease.OutSine).OnComplete(ArrowTween2);
        }
        else
        {
            arrowCont.transform.rotation = Quaternion.identity;

        }
    }
    void ArrowTween2()
    {
        if (!stopArrowFlick) {
            // Only this half of the flick waits timeArrowFlick before running, so the gaps grow
            // from 0 to 0.6 seconds as the timer tween advances.
            arrowCont.transform.DORotate(new Vector3(0, 0, 20), 0.04f, RotateMode.Fast).SetEase(Ease.OutSine).OnComplete(ArrowTween).SetDelay(timeArrowFlick);
        }
        else
        {
            arrowCont.transform.rotation = Quaternion.identity;

        }
    }

    public void ClickButtonHome()
    {
        // Leaving is refused while a spin or its popup is in progress (okSpin false).
        if (okSpin) {

			AnalyticsData._versSceneDepuisLoto = "LevelSelection";
			GetComponent<CustomTracking>().LoterieOut();
            // The tutorial exit event is sent only if Lola was won during this visit.
            if (_doneLolaTutoInThisScene == true)
            {
                AnalyticsData._versSceneDepuisLotoTuto = "LevelSelection";
                GetComponent<CustomTracking>().LoterieTuto();
            }


            _LoadingScreen.SetActive(true);
            async = Application.LoadLevelAsync("LevelSelection");
        }
    }

    public void ClickButtonContinue()
    {
        // Closing the popup also decides, in ClosePopupResult, whether the video offer follows.
        ClosePopupResult();       
    }

    public void ClickButtonLink()
    {
        // Prize codes map to inventory screens; a cupcake result (3) does nothing here.
        if(result == 0)
        {
            GoToInventoryChars();
        }
        if(result == 1)
        {
            GoToInventoryHats();
        }
        if(result == 2)
        {
            GoToInventorySkates();
        }
        if(result == 4)
        {
            GoToInventoryTricks();
        }
    }

    void ShowPopupResult()
    {
        resultOn = true;

        // Fonts start at a third of their size and are tweened back to the saved size for a pop
        // effect. For example, 60 becomes 20 and then grows back to 60; integer division rounds
        // the small size down.
        int savefontSizeName = 0;
        int savefontSizeNumber = 0;

        if (result != 3) {
            savefontSizeName = resultName.fontSize;
            resultName.fontSize = savefontSizeName / 3;
        }else{
            savefontSizeNumber = resultNumber.fontSize;
            resultNumber.fontSize = savefontSizeNumber / 3;
        }


        //SON RESULTAT--------------------------------

        if (result == 0)//PERSO
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftPerso);
        }

        if (result == 1)//CHAPEAU
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftChapeau);
        }

        if (result == 2)//SKATEBOARD
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftSkate);

        }

        if (result == 4)//TRICK
        {
            _sounds.PlaySound(_sounds._lotoGoodGiftTrick);
        }

        if (result == 3)//CUPCAKES
        {
            // Random.Range(1, 4) returns 1, 2 or 3, so one of the three cupcake sounds is picked
            // evenly.
            int random = Random.Range(1, 4);
            if(random == 1)
            _sounds.PlaySound(_sounds._lotoGoodGiftCupcake1);

            if (random == 2)
                _sounds.PlaySound(_sounds._lotoGoodGiftCupcake2);

            if (random == 3)
                _sounds.PlaySound(_sounds._lotoGoodGiftCupcake3);
        }


        //----------------------------------------


        int savefontSizeText = resultText.fontSize;
        resultText.fontSize = savefontSizeText / 3;

        // Popup parts start at 0.3 scale and grow to 1 with OutBack easing.
        resultBackground.transform.localScale = new Vector3(0.3f, 0.3f,0.3f);    
        resultFX.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);   
        buttonContinue.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        buttonLink.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        spriteCupcake.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        // Staggered reveal: dimmer at once, panel at 0.45 s, glow at 0.6, text at 0.8, amount at
        // 0.85, name at 0.95, link at 1.05 and continue at 1.15.
        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0.7f, 0.25f).SetEase(Ease.OutSine);

        DOTween.ToAlpha(() => resultBackground.color, x => resultBackground.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.45f);
        resultBackground.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(0.45f);


        if (result != 3) { 
            DOTween.ToAlpha(() => resultFX.color, x => resultFX.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.6f);
            resultFX.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack).SetDelay(0.6f);     
        }
        else
        {
            DOTween.ToAlpha(() => spriteCupcake.color, x => spriteCupcake.color = x, 1, 0.15f).SetEase(Ease.OutSine).SetDelay(0.4f);
            spriteCupcake.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).SetDelay(0.4f);


            DOTween.ToAlpha(() => resultNumber.color, x => resultNumber.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.85f);       
            DOTween.To(() => resultNumber.fontSize, x => resultNumber.fontSize = x, savefontSizeNumber, 0.4f).SetEase(Ease.OutBack).SetDelay(0.85f);


            // With no link button for cupcakes, the continue button is moved to x = 15; item
            // prizes put it at x = 111 beside the link.
            buttonContinue.transform.localPosition = new Vector3(15, buttonContinue.transform.localPosition.y, buttonContinue.transform.localPosition.z);

        }


        DOTween.ToAlpha(() => resultText.color, x => resultText.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.8f);       
        DOTween.To(() => resultText.fontSize, x => resultText.fontSize = x, savefontSizeText, 0.4f).SetEase(Ease.OutBack).SetDelay(0.8f);


        if (result != 3)
        {
            DOTween.ToAlpha(() => resultName.color, x => resultName.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.95f);
            DOTween.To(() => resultName.fontSize, x => resultName.fontSize = x, savefontSizeName, 0.4f).SetEase(Ease.OutBack).SetDelay(0.95f);

            buttonContinue.transform.localPosition = new Vector3(111, buttonContinue.transform.localPosition.y, buttonContinue.transform.localPosition.z);

        }


       
        DOTween.ToAlpha(() => buttonContinue.color, x => buttonContinue.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(1.15f);
        buttonContinue.transform.DOScale(1f, 0.25f).SetEase(Ease.OutBack).SetDelay(1.15f);



        if (result != 3) {
            DOTween.ToAlpha(() => buttonLink.color, x => buttonLink.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(1.05f);
            buttonLink.transform.DOScale(1f, 0.25f).SetEase(Ease.OutBack).SetDelay(1.05f);



            // The prize model spawned inactive in ClickButtonGo is shown here and popped from
            // scale 1 to a per-category size.
            modelGain.SetActive(true);


            if (result == 0)
            {
                modelGain.transform.GetChild(0).transform.GetComponent<Animator>().Play("angelo_win");
                modelGain.transform.localScale = new Vector3(1, 1, 1);
                // Grows back to the doubled size set in ClickButtonGo; the Animator sits on the
                // model's first child.
                modelGain.transform.DOScale(modelBaseScale*2, 0.3f).SetEase(Ease.OutBack);
            }

            if (result == 1)
            {
                modelGain.transform.localScale = new Vector3(1, 1, 1);
                modelGain.transform.DOScale(40, 0.3f).SetEase(Ease.OutBack);




            }

            if (result == 2)
            {
                modelGain.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                modelGain.transform.DOScale(4, 0.3f).SetEase(Ease.OutBack);

            }
            if (result == 4)
            {
                modelGain.transform.GetChild(0).transform.GetComponent<Animator>().Play("trick" + trickAnimChar);
                modelGain.transform.localScale = new Vector3(1, 1, 1);
                modelGain.transform.DOScale(modelBaseScale * 1.5f, 0.3f).SetEase(Ease.OutBack);


                // The board appears 0.55 seconds after the character, with unscaled timing.
                DOVirtual.DelayedCall(0.55f, () => PlayAnimSkate(), true);

            }


        }

    }

    /// <summary>
    /// Reveals the trick board model and plays its trick animation, mirroring the character
    /// handling in ShowPopupResult.
    /// </summary>
    void PlayAnimSkate()
    {
        modelGain2.SetActive(true);
        modelGain2.transform.GetChild(0).transform.GetComponent<Animator>().Play("trick" + trickAnimSkate);
        modelGain2.transform.localScale = new Vector3(1, 1, 1);
        modelGain2.transform.DOScale(2, 0.3f).SetEase(Ease.OutBack);


    }


    #region
    void ClosePopupResult()
    {
        // Reverses the popup reveal with InBack and InSine easing; the link button and item parts
        // fade only for item prizes.
        DOTween.ToAlpha(() => buttonContinue.color, x => buttonContinue.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonContinue.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => resultText.color, x => resultText.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);
        DOTween.ToAlpha(() => resultBackground.color, x => resultBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        resultBackground.transform.DOScale(1f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        if (result != 3) { 
                DOTween.ToAlpha(() => resultFX.color, x => resultFX.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.25f);
            resultFX.transform.DOScale(1f, 0.25f).SetEase(Ease.InBack).SetDelay(0.25f);
            DOTween.ToAlpha(() => resultName.color, x => resultName.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.15f);


            DOTween.ToAlpha(() => buttonLink.color, x => buttonLink.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.05f);
            buttonLink.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack).SetDelay(0.05f);

            // HideModel only deactivates the model. The object itself is destroyed in
            // EndClosePopup.
            modelGain.transform.DOScale(modelGain.transform.localScale.x * 0.7f, 0.25f).SetEase(Ease.InBack).OnComplete(HideModel);

            if (result == 4)
            {
                modelGain2.transform.DOScale(modelGain2.transform.localScale.x * 0.7f, 0.25f).SetEase(Ease.InBack).OnComplete(HideModel2);
            }
        }
        else
        {

            DOTween.ToAlpha(() => resultNumber.color, x => resultNumber.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.15f);
            DOTween.ToAlpha(() => spriteCupcake.color, x => spriteCupcake.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.15f);
            spriteCupcake.transform.DOScale(1f, 0.25f).SetEase(Ease.InBack).SetDelay(0.15f);




        }
        // After a cupcake prize the dimmer stays up and the video offer opens instead; one of the
        // three video-closing methods then fades the dimmer and reaches EndClosePopup.
        if (result == 3 && okShowVideo)
        {
            textVideo.text = "PopupFair";
            textVideo.text = Lang.Get(textVideo.text);

            videoBackground.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            buttonVideo.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            buttonCloseVideo.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

            DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.45f);
            videoBackground.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(0.45f);

            DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.7f);
            buttonVideo.transform.DOScale(1f, 0.25f).SetEase(Ease.OutBack).SetDelay(0.7f);

            DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.7f);
            buttonCloseVideo.transform.DOScale(1f, 0.25f).SetEase(Ease.OutBack).SetDelay(0.7f);

            DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(0.8f);
        }
        else
        {
            // Fading the dimmer ends in EndClosePopup, which re-enables spinning, and the button
            // is refreshed for the new cupcake total.
            DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);
            UpdateButtonLoterie();
        }
    }

    void ClosePopupVideoRewarded()
    {
        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonVideo.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonCloseVideo.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);
        DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        videoBackground.transform.DOScale(1f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);

        // Watching the video to the end grants the next spin for free; UpdateButtonLoterie then
        // shows the "Free" price.
        free = true;
        UpdateButtonLoterie();
    }

    void ClosePopupVideo()
    {
		// Records that the video was not watched, then closes the offer without granting a free
		// spin.
		AnalyticsData._rewardedVideoRegardee = false;
		GetComponent<CustomTracking>().LoterieConsolation();
		


        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonVideo.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonCloseVideo.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);
        DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        videoBackground.transform.DOScale(1f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);

        free = false;
        UpdateButtonLoterie();
    }

    /// <summary>
    /// Public close for the offer's dismiss button; like ClosePopupVideo it grants nothing, but it
    /// sends no analytics.
    /// </summary>
    public void ClosePopupVideoDontWatchAdd()
    {

        DOTween.ToAlpha(() => buttonVideo.color, x => buttonVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonVideo.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => buttonCloseVideo.color, x => buttonCloseVideo.color = x, 0, 0.2f).SetEase(Ease.InSine);
        buttonCloseVideo.transform.DOScale(0f, 0.2f).SetEase(Ease.InBack);

        DOTween.ToAlpha(() => textVideo.color, x => textVideo.color = x, 0, 0.1f).SetEase(Ease.InSine).SetDelay(0.2f);
        DOTween.ToAlpha(() => videoBackground.color, x => videoBackground.color = x, 0, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
        videoBackground.transform.DOScale(1f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);

        DOTween.ToAlpha(() => blackBackground.color, x => blackBackground.color = x, 0, 0.25f).SetEase(Ease.InSine).SetDelay(0.5f).OnComplete(EndClosePopup);

        free = false;
        UpdateButtonLoterie();
    }

    void HideModel()
    {
        // Only deactivates; destruction waits for EndClosePopup after the dimmer fade.
        modelGain.SetActive(false);
    }
    void HideModel2()
    {
        modelGain2.SetActive(false);
    }

    /// <summary>
    /// Destroys the prize models that HideModel and HideModel2 deactivated.
    /// </summary>
    void EndClosePopup()
    {
        Destroy(modelGain);
        Destroy(modelGain2);

        // Re-enables spinning and the home button and stops the Update rotations; this is the one
        // place okSpin returns to true.
        okSpin = true;
        resultOn = false;
    }


    public void ClickVideo()
    {
		// The attempt is recorded as watched before any ad actually plays.
		AnalyticsData._rewardedVideoRegardee = true;
		GetComponent<CustomTracking>().LoterieConsolation();

        // Prefers the "lottery" placement, whose result callback decides the reward. If only a
        // default ad is ready, it plays without a callback and the free spin is granted at once.
        // With no ad ready, the offer closes with no reward.
        if (Advertisement.IsReady("lottery"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("lottery", options);

        }
        else if(Advertisement.IsReady())
        {
            Advertisement.Show();
            ClosePopupVideoRewarded();
        }
        else
        {
            ClosePopupVideo();
        }
    }

    private void HandleShowResult(ShowResult result)
    {       
        // Only a finished ad grants the free spin; skipped or failed ads close the offer without
        // one.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                ClosePopupVideoRewarded();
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

    public void GoToInventoryChars()
    {

        _LoadingScreen.SetActive(true);

        AnalyticsData._versSceneDepuisLoto = "Selection_Characters";
        GetComponent<CustomTracking>().LoterieOut();
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Characters";
            GetComponent<CustomTracking>().LoterieTuto();
        }

        // Every inventory route loads the same "Selection" scene; _typeOfInventory set on
        // persoInfo records which category was chosen.
        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Characters";
        unlocks.DoUnlockCheck();
    }
    public void GoToInventoryHats()
    {
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Hats";
            GetComponent<CustomTracking>().LoterieTuto();
        }


        _LoadingScreen.SetActive(true);

        AnalyticsData._versSceneDepuisLoto = "Selection_Hats";
        GetComponent<CustomTracking>().LoterieOut();

        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Hats";
        unlocks.DoUnlockCheck();
    }
    public void GoToInventorySkates()
    {
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Skates";
            GetComponent<CustomTracking>().LoterieTuto();
        }


        _LoadingScreen.SetActive(true);

        AnalyticsData._versSceneDepuisLoto = "Selection_Skates";
        GetComponent<CustomTracking>().LoterieOut();

        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Skates";
        unlocks.DoUnlockCheck();
    }
    public void GoToInventoryTricks()
    {
        if (_doneLolaTutoInThisScene == true)
        {
            AnalyticsData._versSceneDepuisLotoTuto = "Selection_Tricks";
            GetComponent<CustomTracking>().LoterieTuto();
        }


        _LoadingScreen.SetActive(true);

        AnalyticsData._versSceneDepuisLoto = "Selection_Tricks";
        GetComponent<CustomTracking>().LoterieOut();


        async = Application.LoadLevelAsync("Selection");
        persoInfo._typeOfInventory = "Tricks";
        unlocks.DoUnlockCheck();

    }
    #endregion







    private GameObject _headerGB, _cupcakesPanelGB, _priceContGB, _buttonLoterieGB, _homeGB, _cupcakesFXGB;

    private bool _doneLolaTutoInThisScene = false;




    /// <summary>
    /// Takes 20 off the display every step and restarts itself through StartCoroutine until 100 has
    /// been counted, which is five steps. The tiny wait makes each step last at least one frame.
    /// </summary>
    IEnumerator ReduceCounter()
    {
 
        yield return new WaitForSeconds(0.001f);
        if (_numberOfCupcakesToReduce > 0)
        {
            _numberOfCupcakes -= 20;
            _numberOfCupcakesToReduce -= 20;
            totalCupcake.text = "" + _numberOfCupcakes;

            StartCoroutine(ReduceCounter());
        }
        else
        {
            // After the countdown, waits 5.5 seconds and shows the saved total, which by then
            // includes any consolation cupcakes added by the spin.
            yield return new WaitForSeconds(5.5f);
            totalCupcake.text = "" + save._totalCupcakes;
        }

    }

}
