// Stand-in for NGUI: UITweener and the tweeners TweenScale, TweenAlpha, TweenColor, TweenPosition.
// An enabled tweener plays from its current factor towards 1 (after `delay`, in unscaled time unless
// ignoreTimeScale is false); at the end it disables itself and runs its onFinished callbacks. Enabled again
// after finishing, it plays again from the start. ResetToBeginning puts it back at `from`.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay = 0f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mDelayLeft, mFactor;   // mFactor: where the tweener stands, 0 (from) to 1 (to)

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = 0f;
        Sample(0f);
    }

    protected void OnDisable() { mStarted = false; }

    protected void Update()
    {
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            // A (re)enabled tweener: wait its delay, and start over if it had already finished.
            mStarted = true;
            mDelayLeft = delay;
            if (mFactor >= 1f) mFactor = 0f;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
            mDelayLeft = 0f;
        }
        mFactor += duration > 0f ? dt / duration : 1f;
        if (mFactor < 1f) { Sample(mFactor); return; }

        mFactor = 1f;
        Sample(1f);
        enabled = false;
        mStarted = false;
        EventDelegate.Execute(onFinished);
    }

    /// <summary>Applies the value at factor f (linear, as NGUI's default curve).</summary>
    protected abstract void Sample(float f);
}

/// <summary>Tweens the object's localScale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Sample(float f) { transform.localScale = from * (1f - f) + to * f; }
}

/// <summary>Tweens the object's localPosition.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

/// <summary>Tweens the alpha of the object's widget (or of the first widget below it).</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Sample(float f)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w == null) w = GetComponentInChildren<UIWidget>();
        if (w != null) w.alpha = Mathf.Lerp(from, to, f);
    }
}

/// <summary>Tweens the color of the object's widget.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void Sample(float f)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, f);
    }
}
