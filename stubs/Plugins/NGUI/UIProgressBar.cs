// Stand-in for NGUI: UIProgressBar and the controls built on it, UISlider and UIScrollBar.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    /// <summary>The widget that shows the filled part.</summary>
    public UIWidget foregroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    private float mValue = 1f;

    /// <summary>From 0 to 1; a change runs onChange.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue != v)
            {
                mValue = v;
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}
