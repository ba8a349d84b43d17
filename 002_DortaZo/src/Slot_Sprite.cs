/*
 * Base for sprite slots. It looks up the required UISprite once and keeps it. Setting the sprite
 * name or fill amount re-activates the object first. MakePixelPerfect lets subclasses call
 * UISprite.MakePixelPerfect.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public abstract class Slot_Sprite : Slot_Behavior
{
    // 标签
    private UISprite _uiSprite;
    protected UISprite MySprite { get { return _uiSprite ?? (_uiSprite = GetComponent<UISprite>()); } }

    // 值
    protected string SpriteName
    {
        get
        {
            return MySprite.spriteName;
        }
        set
        {
            SetEnable(true);
            MySprite.spriteName = value;
        }
    }

    // 值
    protected float SpriteFillAmount
    {
        get
        {
            return MySprite.fillAmount;
        }
        set
        {
            SetEnable(true);
            MySprite.fillAmount = value;
        }
    }

    protected void MakePixelPerfect()
    {
        MySprite.MakePixelPerfect();
    }
}
