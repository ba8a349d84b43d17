/*
 * Base for slider slots. It looks up the UISlider once and keeps it, along with its foreground
 * sprite. Setting Value or SliderSpriteName re-activates the object first.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public abstract class Slot_Slider : Slot_Behavior
{
    // 暂存
    private UISlider _slider;
    private UISprite _sliderSprite;

    // 滑动条
    public UISlider MySlider { get { return _slider ?? (_slider = GetComponent<UISlider>()); } }

    // 滑动条 前景精灵
    public UISprite MySliderSprite { get { return _sliderSprite ?? (_sliderSprite = MySlider.foregroundWidget as UISprite); } }

    protected string SliderSpriteName
    {
        get { return MySliderSprite.spriteName; }
        set
        {
            SetEnable(true);
            MySliderSprite.spriteName = value;
        }
    }

    protected float Value
    {
        get { return MySlider.value; }
        set
        {
            SetEnable(true);
            MySlider.value = value;
        }
    }

    // 激活
    protected bool Active
    {
        // Reads activeInHierarchy, so this can be false while the object itself is enabled, if a
        // parent is inactive.
        get { return MySlider.gameObject.activeInHierarchy; }
        set { SetEnable(value); }
    }
}
