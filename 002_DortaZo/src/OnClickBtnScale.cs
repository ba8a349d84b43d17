/*
 * Gives a button a press effect by scaling _mTran, driven by OnPress and OnDrag. By default a
 * press snaps the scale to _to and the release animates it back to _from. With _pressPlay set, the
 * press itself plays that animation instead. A drag cancels the effect and resets the scale.
 */
using System.Collections;
using UnityEngine;

public class OnClickBtnScale : MonoBehaviour
{
    [SerializeField]
    bool _pressPlay;
    [SerializeField]
    Transform _mTran;
    Vector3 _from = Vector3.one;
    [SerializeField]
    Vector3 _to = Vector3.one * 0.85f;
    [SerializeField]
    float _playTime = 0.1f;
    bool _isDrag;

    void Start()
    {
        if (null == _mTran)
        {
            _mTran = transform;
        }
    }
    /// <summary>
    /// OnEnable runs before Start on the first enable, so the target must be resolved here as well
    /// before the scale is reset.
    /// </summary>
    public void OnEnable()
    {
        if (null == _mTran)
        {
            _mTran = transform;
        }
        _mTran.localScale = _from;
    }

    void OnPress(bool isPress)
    {
        // Any running Play is stopped first, so two animations never write the scale at once.
        StopAllCoroutines();
        if (!_pressPlay && _isDrag)
        {
            // The drag has already reset the scale, so this release ends the gesture without
            // animating.
            _isDrag = false;
            return;
        }
        if (!_pressPlay)
        {
            if (isPress)
            {
                _mTran.localScale = _to;
            }
            else
            {
                StartCoroutine("Play");
            }
        }
        else
        {
            if (isPress)
            {
                StartCoroutine("Play");
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        _isDrag = true;
        StopAllCoroutines();
        _mTran.localScale = _from;
    }

    IEnumerator Play()
    {
        float time = 0f;
        while (time < _playTime)
        {
            // Time advances by a fixed 0.02 per frame rather than by elapsed time, so with
            // _playTime 0.1 the restore takes about five frames at any frame rate; the line after
            // the loop snaps to _from exactly.
            time += 0.02f;
            _mTran.localScale = Vector3.Lerp(_to, _from, time / _playTime);
            yield return 0;
        }
        _mTran.localScale = _from;
    }
}
