// Stand-in for NGUI: UIBasicSprite, the sprite base with flip and fill amount.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Flip
    {
        Nothing,
        Horizontally,
    }

    public Flip flip = Flip.Nothing;

    [SerializeField]
    private float mFillAmount = 1f;

    /// <summary>Filled part of the sprite, from 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
