// Stand-in for NGUI: the tweens (UITweener and TweenPosition, TweenAlpha, TweenScale, TweenRotation, TweenColor).
using System.Collections.Generic;
using UnityEngine;

// Runs while enabled: after delay, the factor goes from 0 to 1 (or back) over duration; at the end
// the tween switches itself off and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
    public static UITweener current;

    public float delay;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mStartTime;
    float mFactor;
    float mSign = 1f;

    protected virtual void Update()
    {
        float time = ignoreTimeScale ? RealTime.time : Time.time;
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;

        mFactor += duration > 0f ? mSign * delta / duration : mSign;
        // This stub has no style, so each run ends at 0 or 1 and stops, where NGUI's UITweener can
        // also loop or ping-pong.
        bool done = duration <= 0f || mFactor >= 1f || mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor, done);
        if (!done) return;

        enabled = false;
        UITweener last = current;
        current = this;
        try { EventDelegate.Execute(onFinished); }
        finally { current = last; }
    }

    /// <summary>
    /// The factor reaches OnUpdate unchanged, so every tween here moves linearly; NGUI passes it
    /// through its animation curve and easing method, and its default curve eases in and out.
    /// </summary>
    public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Play() { Play(true); }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>
    /// NGUI's Play also runs Update at once; this stub moves nothing until the next frame's Update.
    /// </summary>
    public void Play(bool forward)
    {
        mSign = forward ? 1f : -1f;
        if (!enabled)
        {
            mStarted = false;
            enabled = true;
        }
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mSign < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }
    public void RemoveOnFinished(EventDelegate del) { if (onFinished != null) onFinished.Remove(del); }

    // Gets or adds the tween on go and starts it from the beginning, forward, over duration.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mSign = 1f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

// Fades the widget or panel on this object, or else the first widget below it.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    float mAlpha = 1f;

    UIRect target
    {
        get
        {
            UIRect r = GetComponent<UIRect>();
            return r != null ? r : GetComponentInChildren<UIWidget>();
        }
    }

    public float value
    {
        get { UIRect r = target; return r != null ? r.alpha : mAlpha; }
        set { UIRect r = target; if (r != null) r.alpha = value; else mAlpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localEulerAngles = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, factor);
    }
}
