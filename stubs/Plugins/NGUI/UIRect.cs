// Stand-in for NGUI: UIRect, the base of widgets and panels, with its anchor points.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>One edge's anchor: the target it follows and the pixel offset from it.</summary>
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public int absolute;
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public abstract float alpha { get; set; }

    /// <summary>Nothing is laid out on a screen here, so anchors only keep their values.</summary>
    public void UpdateAnchors()
    {
    }
}
