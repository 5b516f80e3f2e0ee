/*
 * Plays the in-game sound effects: one-shot clips on _source, plus looping clips on separate
 * sources for grinding, ground rolling and the score count-up. Every public method except
 * StopOnGroundSoundCompletely first fetches PersonalisationInformation from InformationContainer
 * and does nothing while _enableFXSounds is false. Cupcakes picked up in quick succession step
 * through seven cupcake clips in order, and Update ends that chain after half a second without a
 * pickup. Update also stops the rolling loop whenever the player's horizontal speed drops below 1.
 */
using UnityEngine;

public class SoundManagerInGame : MonoBehaviour
{

    public static SoundManagerInGame singleton;

    // COMBO
    [Space(10)]
    [Header("Combo Sounds---------------")]
    public AudioClip _comboOK;
    public AudioClip _comboGood;
    public AudioClip _comboPerfect;
    public AudioClip _comboUp;

    public AudioClip _comboUpToScore;
    public AudioClip _scoreValidatedAfterShake;
    public AudioClip _finalScore;

    // GAME ENDING
    [Space(10)]
    [Header("Game ending Sounds---------------")]
    public AudioClip _gameOver;
    public AudioClip _crash;
    public AudioClip _win;

    // OBJECTIVES
    [Space(10)]
    [Header("Objectives Sounds---------------")]
    public AudioClip _objectiveDone;

    // TRICK
    [Space(10)]
    [Header("Tricks Sounds---------------")]
    public AudioClip _trickSound1;
    private int _randomTrick;

    // GRIND
    [Space(10)]
    [Header("Grind Sounds---------------")]
    public AudioClip _grindEnter;
    public AudioClip _grindLoop1;
    public AudioClip _grindLoop2;
    private int _randomGrind;

    // CUPCAKES
    [Space(10)]
    [Header("Cupcakes Sounds---------------")]

    public AudioClip _cupcakeSound1;
    public AudioClip _cupcakeSound2;
    public AudioClip _cupcakeSound3;
    public AudioClip _cupcakeSound4;
    public AudioClip _cupcakeSound5;
    public AudioClip _cupcakeSound6;
    public AudioClip _cupcakeSound7;

    /// <summary>
    /// Length of the current cupcake chain, from 0 to 7; it selects which cupcake clip plays.
    /// </summary>
    private int _cupcakesCount;
    /// <summary>
    /// Seconds since the last cupcake; Update clears the chain once this passes 0.5.
    /// </summary>
    private float _timerDecal;

    // SKATE SOUNDS

    [Space(10)]
    [Header("Skate jump land Sounds---------------")]

    public AudioClip _landSkate;
    public AudioClip _jumpSkate;

    [Space(10)]
    [Header("Roll on ground---------------")]

    public AudioClip _rollOnGround;
    public AudioClip _rollOnAir;

    [Space(10)]
    [Header("Roll on ground---------------")]

    public AudioClip _push1;
    public AudioClip _push2;
    public AudioClip _push3;
    public AudioClip _push4;
    public AudioClip _push5;

    private int _randomPush;

    // START LEVEL

    [Space(10)]
    [Header("Start level music---------------")]
    public AudioClip _startLevel;

    // THE 2 STARS EXPLOSION!

    [Space(10)]
    [Header("Star explosion---------------")]
    public AudioClip _starExplosion;



    // AUDIO SOURCES

    [Space(10)]
    [Header("AudioSources---------------")]
    public AudioSource _source;
    public AudioSource _sourceGrind;

    // SCORE UPDATED SOUND
    public AudioSource _sourceUpdateScore;

    public AudioSource _sourceGroundRolling;



    private PersonalisationInformation _personalInformationScript;

    void Start()
    {
        // Goes through PlaySound, so the level-start sound is muted while FX are off.
        PlaySound(_startLevel);
    }

    void Update()
    {
        // GOT CUPCAKES TO COUNT
        if (_cupcakesCount > 0)
        {
            _timerDecal += Time.deltaTime;

            // Example: cupcakes at 0 s and 0.3 s play clips 1 and 2; if no cupcake follows by 0.8
            // s, the count drops to 0 and the next cupcake plays clip 1 again.
            if (_timerDecal > 0.5f)
            {
                _cupcakesCount = 0;
                _timerDecal = 0f;
            }
        }

        // STOP ROLLING ON GROUND
        if (R.get.player.speedHorizontal < 1)
        {
            // This runs every frame with no FX test, so slowing below speed 1 silences the rolling
            // loop even if StopOnGroundSound was never called.
            _sourceGroundRolling.Stop();
        }

    }

    // SIMPLE SOUND IN GAME
    public void PlaySound(AudioClip _sound)
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // PlayOneShot layers the clip over whatever _source is already playing instead of
            // replacing its clip.
            _source.PlayOneShot(_sound);
        }
    }

    // RANDOM TRICKS
    public void PlaySoundTrick()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // With equal bounds Random.Range returns 1, so only _trickSound1 can play.
            _randomTrick = Random.Range(1, 1);
            switch (_randomTrick)
            {

                case 1:
                    _source.PlayOneShot(_trickSound1);
                    break;

            }
        }
    }

    // RANDOM PUSH
    public void PlaySoundPush()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // The upper bound is exclusive, so the draw is 1 to 5, one for each push clip.
            _randomPush = Random.Range(1, 6);
            switch (_randomPush)
            {

                case 1:
                    _source.PlayOneShot(_push1);
                    break;

                case 2:
                    _source.PlayOneShot(_push2);
                    break;

                case 3:
                    _source.PlayOneShot(_push3);
                    break;

                case 4:
                    _source.PlayOneShot(_push4);
                    break;
                case 5:
                    _source.PlayOneShot(_push5);
                    break;
            }
        }
    }

    // GRINDING FROM THE MATRIX
    public void StartGrindSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // Gives 1 or 2 to choose between the two grind loops; it is drawn even when a loop is
            // already running, and then goes unused.
            _randomGrind = Random.Range(1, 3);
            // stop rolling
            _sourceGroundRolling.Stop();


            // A grind already in progress is left alone, so repeated calls during one grind
            // neither restart nor swap the loop.
            if (!_sourceGrind.isPlaying)
            {
                switch (_randomGrind)
                {

                    case 1:

                        _sourceGrind.clip = _grindLoop1;
                        _sourceGrind.Play();
                        // The delay overload counts samples at 44100 Hz, so the loop is scheduled
                        // to start over after about one second.
                        _sourceGrind.Play(44100);

                        break;

                    case 2:
                        _sourceGrind.clip = _grindLoop2;
                        _sourceGrind.Play();
                        _sourceGrind.Play(44100);

                        break;

                }
            }
        }
    }

    public void StopGrindSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            _sourceGrind.Stop();
        }
    }

    public void StartOnGroundSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // A source still holding another clip, such as the air clip, is stopped first, so the
            // check below swaps in the ground clip; a ground loop already playing carries on
            // uninterrupted.
            if (_sourceGroundRolling.clip != _rollOnGround)
            {
                _sourceGroundRolling.Stop();
            }

            if (!_sourceGroundRolling.isPlaying)
            {
                _sourceGroundRolling.clip = _rollOnGround;
                _sourceGroundRolling.Play();

                _sourceGroundRolling.Play(44100);

            }
        }

    }

    public void StopOnGroundSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // Above speed 1 the rolling source switches to the air clip; at 1 or below it simply
            // stops.
            if (R.get.player.speedHorizontal > 1)
            {
                _sourceGroundRolling.clip = _rollOnAir;
                // A UnityEngine.Object converts to true when it is assigned, so with an air clip
                // set the source is stopped and then restarted below on every call.
                if (_rollOnAir)
                {
                    _sourceGroundRolling.Stop();


                }

                if (!_sourceGroundRolling.isPlaying)
                {
                    _sourceGroundRolling.clip = _rollOnAir;
                    _sourceGroundRolling.Play();

                    _sourceGroundRolling.Play(44100);

                }

            }
            else
            {
                _sourceGroundRolling.Stop();
            }
        }
    }

    public void StopOnGroundSoundCompletely()
    {
        // Unlike the other stop methods, this ignores the FX flag and always halts the rolling
        // loop.
        _sourceGroundRolling.Stop();
    }

    // SOUNDS OF CUPCAKES

    public void GotCupcakeSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // The count is capped at 7; chains of 7 or more all play _cupcakeSound7.
            if (_cupcakesCount <= 6) { _cupcakesCount++; }
            else { _cupcakesCount = 7; }

            // Each pickup restarts the 0.5 s window that Update uses to end the chain.
            _timerDecal = 0f;

            // Example: a third pickup inside the window raises the count to 3 and plays
            // _cupcakeSound3.
            switch (_cupcakesCount)
            {

                case 1:
                    _source.PlayOneShot(_cupcakeSound1);
                    break;

                case 2:
                    _source.PlayOneShot(_cupcakeSound2);
                    break;

                case 3:
                    _source.PlayOneShot(_cupcakeSound3);
                    break;

                case 4:
                    _source.PlayOneShot(_cupcakeSound4);
                    break;

                case 5:
                    _source.PlayOneShot(_cupcakeSound5);
                    break;

                case 6:
                    _source.PlayOneShot(_cupcakeSound6);
                    break;

                case 7:
                    _source.PlayOneShot(_cupcakeSound7);
                    break;

            }
         }
    }



    // SCORE UPDATED SOUND

    public void StartScoreUpdateSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // Starts only when idle, so calling this every frame while the score counts up keeps
            // one continuous loop.
            if (!_sourceUpdateScore.isPlaying)
            {
                _sourceUpdateScore.clip = _comboUpToScore;
                _sourceUpdateScore.Play();
                // As elsewhere, the delayed Play schedules a restart about one second (44100
                // samples) later.
                _sourceUpdateScore.Play(44100);
            }
        }
    }

    public void StopScoreUpdateSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            _sourceUpdateScore.Stop();
        }
    }
}
