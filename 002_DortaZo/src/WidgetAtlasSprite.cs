/*
 * Binds a UISprite to widget data. On Refresh it takes the atlas name from the property named
 * _atlasPropName, fetches that atlas from AtlasManager's default folder, and sets the sprite name
 * to the formatted Value.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class WidgetAtlasSprite : WidgetPropertys
{
    #region Fields

    private UISprite _sprite;

    [SerializeField]
    private string _atlasPropName;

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
        // Turns the sprite back on after an earlier UnInit turned it off.
        _sprite.enabled = true;

        var atlasName = _data.GetProp(_atlasPropName).ToString();
        UIAtlas atlas = AtlasManager.Get(atlasName);
        _sprite.atlas = atlas;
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
