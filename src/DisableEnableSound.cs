using UnityEngine;
using DG.Tweening;

/// <summary>
/// Keeps the two crossed-out sound icons in step with the FX and music flags on
/// InformationContainer.
/// </summary>
public class DisableEnableSound : MonoBehaviour
{
    private PersonalisationInformation _InformationContainer;
    public UISprite _noSound1;
    public UISprite _noSound2;
    public UILabel _bundleVersion;
    void Start()
    {
        // Needs an object named exactly "InformationContainer" in the scene; without it this line
        // throws.
        _InformationContainer = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();

        // An icon fades and shrinks to 0 when its sound is on, and shows at full size when it is
        // off; each tween lasts 0.15 s.
        if (_InformationContainer._enableFXSounds)
        {
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
        }
        else
        {
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
        }

        if (_InformationContainer._enableMusic)
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);

			// MusicSound must sit on the same object as PersonalisationInformation.
			_InformationContainer.transform.GetComponent<MusicSound>().playMenuMusic();
        }
        else
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);

            
			_InformationContainer.transform.GetComponent<MusicSound>()._source.Stop();
        }
    }

    /// <summary>
    /// Button handler: flips the FX flag, then updates the icon to match the new value.
    /// </summary>
    public void EnableFXSounds()
    {
        _InformationContainer = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        _InformationContainer._enableFXSounds = !_InformationContainer._enableFXSounds;

        if (_InformationContainer._enableFXSounds)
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

    /// <summary>
    /// Button handler: flips the music flag and restarts the menu music or stops the source.
    /// </summary>
    public void EnableMusic()
    {
        _InformationContainer = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        _InformationContainer._enableMusic = !_InformationContainer._enableMusic;

        if (_InformationContainer._enableMusic)
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);

			_InformationContainer.transform.GetComponent<MusicSound>().playMenuMusic();
        }
        else
        {
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);

            
			_InformationContainer.transform.GetComponent<MusicSound>()._source.Stop();
        }
    }
}
