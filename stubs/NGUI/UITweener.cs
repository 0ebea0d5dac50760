// Stand-in for NGUI's UITweener, TweenAlpha, TweenScale and TweenPosition: once enabled, plays from..to, then disables itself;
// enabled again after it finished, it plays back to its start, and forward the time after.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float delay = 0f;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    float mFactor, mWait, mDirection = 1f;
    bool mStarted, mFinished;

    protected virtual void OnEnable() { if (mFinished) { mFinished = false; mDirection = -mDirection; mStarted = false; } }
    protected void OnDisable() { mStarted = false; }
    protected void Start() { DoUpdate(); }
    protected void Update() { DoUpdate(); }

    void DoUpdate()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted) { mStarted = true; mWait = delay; delta = 0f; }
        if (mWait > 0f) { mWait -= delta; return; }
        mFactor += mDirection * (duration <= 0f ? 1f : delta / duration);
        if (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f) { mFactor = Mathf.Clamp01(mFactor); Sample(mFactor); mFinished = true; enabled = false; }
        else Sample(mFactor);
    }

    /// <summary>
    /// Reset always sets the direction forward here; NGUI keeps the direction and resets to 1 when
    /// the tweener plays backwards.
    /// </summary>
    public void ResetToBeginning() { mStarted = false; mFinished = false; mDirection = 1f; mFactor = 0f; Sample(0f); }

    /// <summary>
    /// The factor reaches OnUpdate with no easing here; NGUI's Sample also runs it through the
    /// tweener's method and animationCurve.
    /// </summary>
    public void Sample(float factor) { OnUpdate(Mathf.Clamp01(factor)); }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { UIRect r = Target(); return r != null ? r.alpha : 1f; }
        set { UIRect r = Target(); if (r != null) r.alpha = value; }
    }

    UIRect Target()
    {
        UIRect r = GetComponent<UIRect>();
        return r != null ? r : GetComponentInChildren<UIRect>();
    }

    protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor) { value = from * (1f - factor) + to * factor; }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor) { value = from * (1f - factor) + to * factor; }
}
