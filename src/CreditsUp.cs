/*
 * Scrolls the credits object upward each frame at _speed world units per second. Once its local
 * height passes 1400, it tweens three logo objects to full scale with DOTween, only once thanks to
 * _doneOnce.
 */
using UnityEngine;
using DG.Tweening;

public class CreditsUp : MonoBehaviour {

    public GameObject _telvoniaLogo;
    public GameObject _cyreDorLogo;
    public GameObject _cakeLogo;

    private bool _doneOnce;

    public float _speed = 2.0f;
    void Start () {
	
	}

	void Update () 
    {

        transform.position += Vector3.up * Time.deltaTime * _speed;

        if (transform.localPosition.y > 1400 && !_doneOnce)
        {
            _doneOnce = true;
            _telvoniaLogo.transform.DOScale(1.0f, 0.2f).SetEase(Ease.OutBack);
            _cyreDorLogo.transform.DOScale(1.0f, 0.2f).SetEase(Ease.OutBack);
            _cakeLogo.transform.DOScale(1.0f, 0.2f).SetEase(Ease.OutBack);
        }
	}
}
