/*
 * Scales a transform in x and y along two curves over animationTime, playing forward when enabled
 * and backward on request. Expand samples the curves from 0 toward 1, and Shrink samples them from
 * 1 toward 0. ScaleForward and ScaleReverse wait for one of these to finish and then run an
 * optional callback, which is how a tip closes after shrinking.
 */
using UnityEngine;
using System.Collections;
using System;

public class TipsEffect_Scale : MonoBehaviour
{

    [SerializeField]
    AnimationCurve x;
    [SerializeField]
    AnimationCurve y;

    [SerializeField]
    Transform mTransform;

    [SerializeField]
    float animationTime = 1;

    void Awake()
    {
        if (null == mTransform)
        {
            mTransform = this.transform;
        }
    }


    void OnEnable()
    {
        this.StartCoroutine("Expand");
    }

    IEnumerator Expand()
    {
        if (null != mTransform)
        {
            float time = 0;

            while (time < animationTime)
            {
                // Time grows by real frame time, so the last sample can fall past 1, or below 0 in
                // Shrink. The curve's own settings decide the value there, and no final snap
                // follows.
                time += Time.deltaTime;
                float currentTime = time / animationTime;

                float pos_x = x.Evaluate(currentTime);
                float pos_y = y.Evaluate(currentTime);

                // The z scale stays 1 whatever the curves give.
                mTransform.localScale = new Vector3(pos_x, pos_y, 1);
                yield return 0;
            }
        }
    }

    IEnumerator Shrink()
    {
        if (null != mTransform)
        {
            float time = 0;

            while (time < animationTime)
            {
                time += Time.deltaTime;
                float currentTime = time / animationTime;
                float tempTime = 1 - currentTime;

                float pos_x = x.Evaluate(tempTime);
                float pos_y = y.Evaluate(tempTime);

                mTransform.localScale = new Vector3(pos_x, pos_y, 1);
                yield return 0;
            }
        }
    }

    public IEnumerator ScaleForward(Action callback = null)
    {
        yield return StartCoroutine("Expand");
        if (null != callback)
            callback();
    }

    public IEnumerator ScaleReverse(Action callback = null)
    {
        // Must itself be run through StartCoroutine; the callback runs only after Shrink has
        // finished.
        yield return StartCoroutine("Shrink");
        if (null != callback)
            callback();
    }
}
