// Stand-in for NGUI: UITweener, the base of the tweens, which run from a start value to an end value.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private int mDirection = 1;
    private bool mStarted;
    private float mDelayLeft;

    /// <summary>Runs the tween towards its end value (forward) or its start value, from where it is.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        mStarted = false;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Puts the tween back at the start of its current direction; the delay counts again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection > 0 ? 0f : 1f;
        OnUpdate(mFactor, false);
    }

    /// <summary>Replaces the finish callbacks with this one.</summary>
    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    /// <summary>Advances a frame: after the delay, the factor moves by the frame's share of the duration.</summary>
    void Update()
    {
        float delta = Time.unscaledDeltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f)
            {
                return;
            }
            delta = -mDelayLeft;
        }
        mFactor = Mathf.Clamp01(mFactor + (duration > 0f ? delta / duration : 1f) * mDirection);
        bool finished = mDirection > 0 ? mFactor >= 1f : mFactor <= 0f;
        OnUpdate(mFactor, finished);
        if (finished)
        {
            // Disabled first, so a finish callback may play the tween again.
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>Applies the value at this point of the tween (0 start, 1 end).</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Gets or adds the tween on the object and starts it afresh with the duration.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.duration = duration;
        comp.mDirection = 1;
        comp.mFactor = 0f;
        comp.mStarted = false;
        comp.enabled = true;
        return comp;
    }
}
