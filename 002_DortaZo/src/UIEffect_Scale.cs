/*
 * Plays an x/y scale animation from two curves over animationTime each time the object is enabled,
 * targeting its own transform by default. The z scale is held at 1.
 */
using UnityEngine;
using System.Collections;

public class UIEffect_Scale : MonoBehaviour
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
                // Driven by frame time, so the final sample can land slightly past 1 on the
                // curves, with no snap afterward.
                time += Time.deltaTime;
                float currentTime = time / animationTime;

                float pos_x = x.Evaluate(currentTime);
                float pos_y = y.Evaluate(currentTime);

                mTransform.localScale = new Vector3(pos_x, pos_y, 1);
                yield return 0;
            }
        }
    }
}
