/*
 * Drives the player's character and skateboard animators through named triggers and keeps an
 * on-screen combo label of trick names. JumpAnim picks a random trick from the selected list on
 * InformationContainer's PersonalisationInformation, plays the trick sound, appends the trick to
 * the label, then fires the matching character and skate triggers. UpdateSkateTricks starts a new
 * combo while _personalisationInformation is null and appends to the current one otherwise.
 * StopUpdateTricks clears that field so the next trick starts fresh, fades the label out after a
 * delay and erases its text. Update forces the label visible if it holds text but was left
 * collapsed or transparent.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins;
using UnityEngine;

public class AnimationControllerPlayer : MonoBehaviour
{
    public Animator _anim;

    public Animator _animSkate;

    public GameObject _informationContainer;

    private UILabel _tricksLabel;

    private PersonalisationInformation _personalisationInformation;

    [HideInInspector]
    public List<string> _tricksList = new List<string>();

    private void Start()
    {
        Lang.Init();
        // Looks up the object by scene name; if no object has that name, GameObject.Find returns
        // null and this line throws.
        _anim = GameObject.Find("Angelo_rig").gameObject.GetComponent <Animator> ();
        _animSkate = GameObject.Find("skate").gameObject.GetComponent<Animator>();
        _tricksLabel = GameObject.Find("UI Root/TricksLabel").GetComponent<UILabel>();
    }

    private void Update()
    {

        // While an animator reference is null, it is fetched again every frame, falling back to an
        // Animator on a child of the rig.
        if(_anim==null)
        {
            _anim = GameObject.Find("Angelo_rig").gameObject.GetComponent<Animator>();
            if(_anim==null)
            {
                _anim = GameObject.Find("Angelo_rig").gameObject.GetComponentInChildren<Animator>();
            }
        }

        if(_animSkate==null)
        {
            _animSkate = GameObject.Find("skate").gameObject.GetComponent<Animator>();
        }

        // A label that has text but zero scale or zero alpha is snapped back to full size and
        // opacity so that a running combo is never invisible.
        if(_tricksLabel.text!=string.Empty && (_tricksLabel.transform.localScale.x==0f || _tricksLabel.alpha==0f))
        {
            _tricksLabel.transform.localScale = Vector3.one;
            _tricksLabel.alpha=1f;

             DOTween.ToAlpha(
                    () => _tricksLabel.color,
                    x => _tricksLabel.color = x,
                    1f,
                    0.1f).SetEase(Ease.InSine);                
        }
    }

    public void PushAnim()
    {
        _anim.SetTrigger("Push");
    }

    public void PreJumpAnim()
    {
        _anim.SetTrigger("PreJump");
    }

    public void JumpAnim()
    {
        _informationContainer = GameObject.Find("InformationContainer");
        // The integer Random.Range excludes its maximum, so the index runs from 0 to Count-1; an
        // empty selection gives 0 and the indexer below throws.
        int _random = Random.Range(0,_informationContainer.GetComponent<PersonalisationInformation>()._listOfTricksSelected.Count);
        Debug.Log("Trick: " + _random);
        // Non-looping tricks stop the on-ground sound completely, while looping ones call
        // StopOnGroundSound instead; both branches then play the trick sound.
        if(!_informationContainer.GetComponent<PersonalisationInformation>()._listOfTricksSelected[_random]._loops)
        {
            R.get._soundManager.StopOnGroundSoundCompletely();
            R.get._soundManager.PlaySoundTrick();
        }
        else
        {
            R.get._soundManager.StopOnGroundSound();
            R.get._soundManager.PlaySoundTrick();
        }
        UpdateSkateTricks(_informationContainer.GetComponent<PersonalisationInformation>()._listOfTricksSelected[_random]._trickName);
        // The trigger name is "Jump" followed by the trick's character value; the skate trigger on
        // the next line is built the same way from its skate value.
        _anim.SetTrigger("Jump"+_informationContainer.GetComponent<PersonalisationInformation>()._listOfTricksSelected[_random]._characterTrick);
        _animSkate.SetTrigger("Jump"+_informationContainer.GetComponent<PersonalisationInformation>()._listOfTricksSelected[_random]._skateTrick);
    }

    public void UpdateSkateTricks(string trick)
    {

        // A null field means no combo is in progress. Caching PersonalisationInformation here
        // marks the combo as active until StopUpdateTricks clears it.
        if (_personalisationInformation == null)
        {
            // The last combo's erase and its delayed fade must not reach this one's label.
            StopAllCoroutines();
            _tricksLabel.transform.DOKill();
            _tricksList.Clear();
            _tricksLabel.transform.localScale = Vector3.zero;
            _personalisationInformation = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
            _tricksList.Add(trick);
            _tricksLabel.text = Lang.Get(_tricksList[0]);
            // The label grows from zero scale to 0.9 with an OutBack overshoot over 0.25 s, while
            // its alpha tweens from 0 to 1 over 0.1 s.
            _tricksLabel.transform.localScale = Vector3.zero;
            _tricksLabel.alpha=0f;
             DOTween.ToAlpha(
                    () => _tricksLabel.color,
                    x => _tricksLabel.color = x,
                    1f,
                    0.1f).SetEase(Ease.InSine);
            _tricksLabel.transform.DOScale(0.9f,0.25f).SetEase(Ease.OutBack);
        }
        else
        {
            //Add to the list (max 6)
            if (_tricksList.Count < 6)
            {
                _tricksList.Add(trick);
            }
            else
            {
                _tricksList.RemoveAt(0);
                _tricksList.Add(trick);
            }
            //Update the text
            _tricksLabel.text = string.Empty;
            for (int i = 0; i < _tricksList.Count; i++)
            {
                // A full list prefixes its first shown entry with "..." to signal that earlier
                // tricks were dropped. For example, after tricks A to G the list holds B to G and
                // the label reads "...B + C + D + E + F + G".
                if (i == 0 && _tricksList.Count == 6)
                {
                    _tricksLabel.text += "..." + Lang.Get(_tricksList[0]);
                }
                else if (i == 0 && _tricksList.Count < 6)
                {
                    _tricksLabel.text += Lang.Get(_tricksList[0]);
                }
                else if (i < 7 && i > 0)
                {
                    _tricksLabel.text += " + " + Lang.Get(_tricksList[i]);
                }
            }

            _tricksLabel.transform.localScale = Vector3.zero;
            _tricksLabel.transform.DOScale(0.9f,0.25f).SetEase(Ease.OutBack);

            _tricksLabel.transform.localScale = Vector3.one;
        }
    }

    public void StopUpdateTricks()
    {
        // Cancels an EraseText still pending from an earlier stop, so only the newest delay clears
        // the text.
        StopAllCoroutines();
        _personalisationInformation = null;
        _tricksLabel.transform.localScale = Vector3.one;
        _tricksLabel.alpha=1f;
        // The scale and alpha tweens both wait 0.75 s and then run for 0.15 s, so the label is
        // hidden at 0.9 s. The alpha tween targets the label's transform, which lets the
        // transform.DOKill in UpdateSkateTricks cancel it when a new combo starts.
        _tricksLabel.transform.DOScale(0f, 0.15f).SetEase(Ease.OutBack).SetDelay(0.75f);

        DOTween.ToAlpha(
                    () => _tricksLabel.color,
                    x => _tricksLabel.color = x,
                    0,
                    0.15f).SetEase(Ease.OutSine).SetDelay(0.75f).SetTarget(_tricksLabel.transform);

        StartCoroutine(EraseText());
    }

    private IEnumerator EraseText()
    {
        // 0.88 s falls just before the 0.9 s fade finishes, so the text empties while the label is
        // almost invisible. A new combo cancels this wait through StopAllCoroutines.
        yield return new WaitForSeconds(0.88f);
        _tricksLabel.text = string.Empty;
    }
    public void LandAnim()
    {
        _anim.SetTrigger("Land");
        _animSkate.SetTrigger("Land");
    }

    public void AirAnim()
    {
        _anim.SetTrigger("Air");
        _animSkate.SetTrigger("Air");
    }

    public void GrindAnim()
    {
        // Grinds join the combo label under the key "Grind", translated through Lang.Get like the
        // other tricks.
        UpdateSkateTricks("Grind");
        _anim.SetTrigger("Grind");
        _animSkate.SetTrigger("Grind");
    }
}
