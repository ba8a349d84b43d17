// Stand-in for NGUI: UIPanel (depth, alpha, clip rectangle) and the 3D sort behaviours it drives.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public int depth;

    [SerializeField]
    private float mAlpha = 1f;
    [SerializeField]
    private Vector4 mClipRange = Vector4.zero;
    private readonly List<UISortBehavior> mSorts = new List<UISortBehavior>();

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>Sets the clip rectangle: centre x, y and size.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x, y, width, height);
    }

    /// <summary>Registers a behaviour that orders 3D renderers against this panel's draw calls.</summary>
    public void AddUISort(UISortBehavior sort)
    {
        if (!mSorts.Contains(sort))
        {
            mSorts.Add(sort);
        }
    }

    public void RemoveUISort(UISortBehavior sort)
    {
        mSorts.Remove(sort);
    }

    /// <summary>Lets the registered behaviours follow the draw calls, once a frame as the panel updates.</summary>
    void LateUpdate()
    {
        for (int i = mSorts.Count - 1; i >= 0; i--)
        {
            if (mSorts[i] != null)
            {
                mSorts[i].UpdateSortUI();
            }
        }
    }
}
