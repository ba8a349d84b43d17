// Stand-in for NGUI: UIEventListener, which turns the input messages an object gets into delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    /// <summary>Seconds a press must be held to count as a long press.</summary>
    private const float LongPressTime = 0.5f;

    [System.NonSerialized]
    public VoidDelegate onClick;
    [System.NonSerialized]
    public BoolDelegate onPress;
    /// <summary>Called with true once a press has been held long enough, and with false on its release.</summary>
    [System.NonSerialized]
    public BoolDelegate onLongPress;

    private bool mPressed;
    private bool mLongPressed;
    private float mPressTime;

    /// <summary>Returns the object's listener, adding one if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        mPressed = isPressed;
        mPressTime = RealTime.time;
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
        if (!isPressed && mLongPressed)
        {
            mLongPressed = false;
            if (onLongPress != null)
            {
                onLongPress(gameObject, false);
            }
        }
    }

    void Update()
    {
        if (mPressed && !mLongPressed && RealTime.time - mPressTime >= LongPressTime)
        {
            mLongPressed = true;
            if (onLongPress != null)
            {
                onLongPress(gameObject, true);
            }
        }
    }
}
