// Stand-in for NGUI: UIWidget (colour, alpha, depth, size) and UIDrawCall.
using UnityEngine;

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    /// <summary>The draw call holding this widget; none while nothing is drawn.</summary>
    [System.NonSerialized]
    public UIDrawCall drawCall;

    /// <summary>Kept in the colour's alpha, as the widget draws with it.</summary>
    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    /// <summary>There are no pixels to match, so the size stays as set.</summary>
    public virtual void MakePixelPerfect()
    {
    }
}

/// <summary>A batch of widgets drawn with one material at one render queue.</summary>
public class UIDrawCall : MonoBehaviour
{
    public int renderQueue;
}
