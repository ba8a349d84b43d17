// Stand-in for NGUI: UIScrollView; with nothing drawn there is no content to scroll or clamp.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }

    public void UpdateScrollbars()
    {
    }

    /// <summary>Returns whether the content had to be moved back into view.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }
}
