/*
 * Holds the lottery clips and plays whichever one is passed in as a one-shot on a single
 * AudioSource.
 */
using UnityEngine;

public class SoundManagerLoto : MonoBehaviour {
    
    // WIN GIFTS
    public AudioClip _lotoGoodGiftCupcake1;
    public AudioClip _lotoGoodGiftCupcake2;
    public AudioClip _lotoGoodGiftCupcake3;
    public AudioClip _lotoGoodGiftChapeau;
    public AudioClip _lotoGoodGiftPerso;
    public AudioClip _lotoGoodGiftSkate;
    public AudioClip _lotoGoodGiftTrick;
    public AudioClip _lotoWheel;

    // SPEND CUPCAKES
    public AudioClip _lotoSpendCupcakes;


    // AUDIO SOURCES
    public AudioSource _source;

    void Start () {
	
	}
	
	void Update () {
	
	}

    // SIMPLE SOUND IN GAME
    public void PlaySound(AudioClip _sound)
    {
        // Unlike SoundManagerInGame.PlaySound, there is no FX-setting check, so the clip plays
        // whenever this is called.
        _source.PlayOneShot(_sound);
    }
}
