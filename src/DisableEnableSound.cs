/*
 * Keeps two "no sound" icons and the menu music in step with the FX and music flags on the
 * InformationContainer's PersonalisationInformation. Start applies the stored flags without
 * changing them, while EnableFXSounds and EnableMusic each flip one flag and then apply it. An
 * icon is hidden by tweening its alpha and scale to 0 over 0.15 s, and shown by tweening both back
 * to 1, so an enabled setting hides its icon. Music is started or stopped through the MusicSound
 * component on that same container object.
 */
using UnityEngine;
using DG.Tweening;

public class DisableEnableSound : MonoBehaviour
{
    private PersonalisationInformation _personalisationInformation;
    public UISprite _noSound1;
    public UISprite _noSound2;
    public UILabel _bundleVersion;
    void Start()
    {
        // The settings object is found by name, so InformationContainer with
        // PersonalisationInformation and MusicSound must be in the scene before Start runs.
        _personalisationInformation = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();

        if (_personalisationInformation._enableFXSounds)
        {
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
        }
        else
        {
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
        }

        if (_personalisationInformation._enableMusic)
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);

			// MusicSound.PlaySound assigns and plays the Menu clip on each call, so this starts
			// the menu track from its beginning.
			_personalisationInformation.transform.GetComponent<MusicSound>().playMenuMusic();
        }
        else
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);

            
			_personalisationInformation.transform.GetComponent<MusicSound>()._source.Stop();
        }
    }

    public void EnableFXSounds()
    {
        _personalisationInformation = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        // Toggles rather than sets, so two quick calls (a double tap, say) leave the flag as it
        // was and the icon back where it started.
        _personalisationInformation._enableFXSounds = !_personalisationInformation._enableFXSounds;

        if (_personalisationInformation._enableFXSounds)
        {
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
        }
        else
        {
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
        }
    }

    public void EnableMusic()
    {
        _personalisationInformation = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        _personalisationInformation._enableMusic = !_personalisationInformation._enableMusic;

        if (_personalisationInformation._enableMusic)
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);

			_personalisationInformation.transform.GetComponent<MusicSound>().playMenuMusic();
        }
        else
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);

            
			_personalisationInformation.transform.GetComponent<MusicSound>()._source.Stop();
        }
    }
}
