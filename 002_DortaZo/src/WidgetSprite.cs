/*
 * Sets a UISprite's sprite name from the formatted property text, inside whatever atlas the sprite
 * already uses. Refresh enables the sprite and UnInit hides it.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class WidgetSprite : WidgetPropertys
{
	#region Fields
	
	private UISprite _sprite;

	#endregion

    #region Properties
    #endregion

    #region PublicMethods

    private void Awake()
    {
        if (null == _sprite)
        {
            _sprite = GetComponent<UISprite>();
        }
    }

    protected override void Refresh()
    {
        _sprite.enabled = true;
        _sprite.spriteName = Value;
    }

    public override void UnInit()
    {
        _sprite.enabled = false;
    }

    #endregion
	
	#region PrivateMethods
	#endregion
}
