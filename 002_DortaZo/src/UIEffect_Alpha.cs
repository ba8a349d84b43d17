/*
 * Fades a UIPanel and/or UIWidget on the same object along an alpha curve over animationTime. It
 * plays on enable when isEnableEnter is set, or through DoAnimation. EndEvent fires when the fade
 * ends.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIEffect_Alpha : MonoBehaviour
{
    [SerializeField]
    AnimationCurve _alpha;

    [SerializeField]
    float animationTime = 1;

    [SerializeField]
    bool isEnableEnter = true;

    UIWidget _widget;
    UIPanel _panel;

    public event Action EndEvent;


    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor. It installs a default
    /// curve that rises from 0 to 1.2 at 0.7 and settles at 1, then caches the components.
    /// </summary>
    void Reset()
    {
        Debug.Log("添加Alpha脚本， Alpha脚本初始化完毕");
        //新建关键帧
        Keyframe k0 = new Keyframe(0.0f, 0.0f);
        Keyframe k1 = new Keyframe(0.7f, 1.2f);
        Keyframe k2 = new Keyframe(1f, 1f);
        _alpha = new AnimationCurve(k0, k1, k2);

        Awake();
    }


    void Awake()
    {
        if (null == _widget)
        {
            _widget = this.GetComponent<UIWidget>();
        }
        if (null == _panel)
        {
            _panel = this.GetComponent<UIPanel>();
        }
    }


    void OnEnable()
    {
        if (isEnableEnter)
        {
            this.StartCoroutine("Expand");
        }
    }

    public void DoAnimation(float anitime)
    {
        // The new duration is stored, so later plays on enable use it too.
        animationTime = anitime;
        this.StartCoroutine("Expand");
    }

    IEnumerator Expand()
    {
        // With neither component present the loop is skipped and EndEvent fires at once.
        if (null != _panel || null != _widget)
        {
            float time = 0;

            while (time < animationTime)
            {
                time += Time.deltaTime;

                // Time grows by whole frames, so the last sample may fall past 1 on the curve.
                float alphaValue = _alpha.Evaluate(time / animationTime);

                if (null != _panel)
                {
                    _panel.alpha = alphaValue;
                }

                if (null != _widget)
                {
                    _widget.alpha = alphaValue;
                }

                yield return 0;
            }
        }

        if (null != EndEvent)
        {
            EndEvent();
        }
    }
}
