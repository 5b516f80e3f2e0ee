/*
 * Reverses NGUI scale and alpha tweens between runs. Start records the tween's original target
 * value. SetTweenFalse disables the tween, chooses the next direction by comparing its current
 * start value with that recorded target, and rewinds it. TweenTransparenceRepeat also deletes any
 * TweenColor found on its object, checking every frame.
 */
using UnityEngine;


public class TweenScaleRepeat : MonoBehaviour {

    private Vector3 _scaleFactor;
    // Use this for initialization
    void Start()
    {
        _scaleFactor = GetComponent<TweenScale>().to;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetTweenFalse()
    {
        GetComponent<TweenScale>().enabled = false;


        // Example: with a recorded target of (1,1,1), a tween starting at (1,1,1) is set to grow
        // from 0 to 1; the next call sees from (0,0,0) and sets 1 to 0, so the calls alternate.
        if (GetComponent<TweenScale>().from == _scaleFactor)
        {
            try
            {
                GetComponent<TweenScale>().from = new Vector3(0, 0, 0);
                GetComponent<TweenScale>().to = new Vector3(1, 1, 1);
                GetComponent<TweenScale>().ResetToBeginning();
                // The tween is left disabled after rewinding, so the new direction waits until
                // something enables it again.
                GetComponent<TweenScale>().enabled = false;
            }
            catch { }

        }
        else
        {
            try
            {
                GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
                GetComponent<TweenScale>().to = new Vector3(0, 0, 0);
                GetComponent<TweenScale>().ResetToBeginning();
                GetComponent<TweenScale>().enabled = false;
            }
            catch { }
        }

    }
}



/// <summary>
/// TweenTransparence Repeat Script
/// </summary>
 public class TweenTransparenceRepeat : MonoBehaviour {

    private float _alphaFactor;
    // Use this for initialization
    void Start()
    {
        _alphaFactor = GetComponent<TweenAlpha>().to;
    }

    // Update is called once per frame
    void Update()
    {
        // PROBLEM OF PROPERTIES NGUI
        if (GetComponent<TweenColor>() != null)
        {
            Destroy(GetComponent<TweenColor>());
        }

    }

    public void SetTweenFalse()
    {
        GetComponent<TweenAlpha>().enabled = false;


        // Same scheme as the scale version, but between 0 and 0.75; it alternates when the
        // recorded target alpha is 0.75.
        if (GetComponent<TweenAlpha>().from == _alphaFactor)
        {
            try
            {
                GetComponent<TweenAlpha>().from = 0;
                GetComponent<TweenAlpha>().to = 0.75f;
                GetComponent<TweenAlpha>().ResetToBeginning();
                GetComponent<TweenAlpha>().enabled = false;
            }
            catch { }

        }
        else
        {
            try
            {
                GetComponent<TweenAlpha>().from = 0.75f;
                GetComponent<TweenAlpha>().to = 0;
                GetComponent<TweenAlpha>().ResetToBeginning();
                GetComponent<TweenAlpha>().enabled = false;
            }
            catch { }
        }

    }
} 
