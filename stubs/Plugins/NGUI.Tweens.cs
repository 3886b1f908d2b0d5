// Stand-in for NGUI: tweens (UITweener, TweenScale/Position/Alpha/Width, UIPlayTween) and UISpriteAnimation, run frame by frame on Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A tween added without authored values runs from its object's current value to the same.</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseOut, EaseInOut }
    public enum Style { Once, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    /// <summary>The older finish call: callWhenFinished is sent to eventReceiver.</summary>
    [NonSerialized] public GameObject eventReceiver;
    public string callWhenFinished;

    float mFactor;
    int mDirection = 1;

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    /// <summary>Protected, so the engine finds it on each kind of tween.</summary>
    protected void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += step * mDirection;
        bool finished = false;
        if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mDirection = -mDirection;
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
        }
        else if (style == Style.Once && (mDirection > 0 ? mFactor >= 1f : mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            finished = true;
        }
        Sample(mFactor);
        if (finished) Finish();
    }

    void Finish()
    {
        enabled = false;
        EventDelegate.Execute(onFinished);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    void Sample(float factor)
    {
        float f = Mathf.Clamp01(factor);
        if (method == Method.EaseOut) f = Mathf.Sin(f * Mathf.PI * 0.5f);
        else if (method == Method.EaseInOut) f = f - Mathf.Sin(f * Mathf.PI * 2f) / (Mathf.PI * 2f);
        OnUpdate(f);
    }

    /// <summary>Sets the tweened value at the eased factor (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor);

    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    public void Play() { Play(true); }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Back to the start of the current direction, with the value set there.</summary>
    public void Reset()
    {
        mFactor = mDirection < 0 ? 1f : 0f;
        Sample(mFactor);
    }

    /// <summary>The object's tween of this kind (added if missing), set to run from 0 over duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.style = Style.Once;
        tween.mFactor = 0f;
        tween.mDirection = 1;
        tween.eventReceiver = null;
        tween.callWhenFinished = null;
        tween.enabled = true;
        return tween;
    }

    /// <summary>For Begin with no duration: jumps to the end and finishes now.</summary>
    protected void EndNow()
    {
        mFactor = 1f;
        Sample(1f);
        Finish();
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    void Awake() { from = to = transform.localScale; }
    protected override void OnUpdate(float f) { transform.localScale = from * (1f - f) + to * f; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        if (duration <= 0f) tween.EndNow();
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    void Awake() { from = to = transform.localPosition; }
    protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        if (duration <= 0f) tween.EndNow();
        return tween;
    }
}

/// <summary>Fades the object's widget or panel.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    void Awake() { UIRect r = this.Own<UIRect>(); if (r != null) from = to = r.alpha; }
    protected override void OnUpdate(float f) { UIRect r = this.Own<UIRect>(); if (r != null) r.alpha = Mathf.Lerp(from, to, f); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        UIRect r = go.Own<UIRect>();
        tween.from = r != null ? r.alpha : 1f;
        tween.to = alpha;
        if (duration <= 0f) tween.EndNow();
        return tween;
    }
}

/// <summary>
/// Widens the object's widget. The game's own OnWidthUpdateEvent reports each step: the number given
/// to the 4-argument Begin counted up from 0, or else the width as a percentage of the widget's width
/// when the tween woke (its full width).
/// </summary>
public class TweenWidth : UITweener
{
    public int from = 100, to = 100;
    public event Action<float> OnWidthUpdateEvent;
    int mFullWidth, mNumber = -1;

    void Awake() { UIWidget w = this.Own<UIWidget>(); if (w != null) from = to = mFullWidth = w.width; }

    protected override void OnUpdate(float f)
    {
        UIWidget w = this.Own<UIWidget>();
        if (w == null) return;
        w.width = Mathf.RoundToInt(from * (1f - f) + to * f);
        if (OnWidthUpdateEvent == null) return;
        if (mNumber >= 0) OnWidthUpdateEvent(mNumber * f);
        else if (mFullWidth > 0) OnWidthUpdateEvent(100f * w.width / mFullWidth);
    }

    public static TweenWidth Begin(UIWidget widget, float duration, int width) { return Begin(widget, duration, width, -1); }

    public static TweenWidth Begin(UIWidget widget, float duration, int width, int number)
    {
        TweenWidth tween = Begin<TweenWidth>(widget.gameObject, duration);
        tween.from = widget.width;
        tween.to = width;
        tween.mNumber = number;
        if (duration <= 0f) tween.EndNow();
        return tween;
    }
}

/// <summary>Plays the tweens on its own object.</summary>
public class UIPlayTween : MonoBehaviour
{
    public void Play(bool forward)
    {
        foreach (UITweener tween in GetComponents<UITweener>()) tween.Play(forward);
    }
}

/// <summary>
/// Steps the object's UISprite through the atlas sprites named namePrefix..., framesPerSecond a
/// second. The game's own additions: OnFrameFinished when the frame set by SetActiveFrame shows,
/// OnFinished at the end of each pass (a pass ends the run unless loop).
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    /// <summary>Frames counted when the atlas art is missing (headless placeholders).</summary>
    const int MissingArtFrames = 8;
    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = true;
    public event Action OnFinished, OnFrameFinished;
    int mFrame, mActiveFrame = -1;
    float mTime;
    bool mPlaying = true;

    List<string> Frames()
    {
        List<string> names = new List<string>();
        UISprite sprite = this.Own<UISprite>();
        if (sprite != null && sprite.atlas != null)
            foreach (UISpriteData sd in sprite.atlas.spriteList)
                if (sd.name != null && sd.name.StartsWith(namePrefix, StringComparison.Ordinal)) names.Add(sd.name);
        names.Sort(StringComparer.Ordinal);
        return names;
    }

    public void SetActiveFrame(int frame) { mActiveFrame = frame; }

    /// <summary>Back to the first frame, playing; the active frame is cleared.</summary>
    public void Reset()
    {
        mFrame = 0;
        mTime = 0f;
        mActiveFrame = -1;
        mPlaying = true;
        Show(Frames());
    }

    void Show(List<string> names)
    {
        UISprite sprite = this.Own<UISprite>();
        if (sprite != null && mFrame < names.Count) sprite.spriteName = names[mFrame];
    }

    void Update()
    {
        if (!mPlaying || framesPerSecond <= 0) return;
        mTime += Time.deltaTime;
        float step = 1f / framesPerSecond;
        while (mPlaying && mTime >= step)
        {
            mTime -= step;
            List<string> names = Frames();
            int count = names.Count > 0 ? names.Count : MissingArtFrames;
            if (++mFrame >= count)
            {
                mFrame = 0;
                mPlaying = loop;
                if (OnFinished != null) OnFinished();
            }
            Show(names);
            if (mFrame == mActiveFrame && OnFrameFinished != null) OnFrameFinished();
        }
    }
}
