/*
 * Base for texture slots. It looks up the UITexture once and keeps it. Setting MainTexture
 * re-activates the object before assigning the texture.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public abstract class Slot_Texture : Slot_Behavior
{
    // 暂存
    private UITexture _texture;

    // 标签
    public UITexture MyTexture { get { return _texture ?? (_texture = GetComponent<UITexture>()); } }

    protected Texture MainTexture
    {
        get { return MyTexture.mainTexture; }
        set
        {
            SetEnable(true);
            MyTexture.mainTexture = value;
        }
    }

}
