/*
 * Loads a Texture2D named by the bound data and shows it in a UITexture. The name comes from the
 * property _propName and is put into _pathFormat to build the resource path. A failed load hides
 * the texture and logs the path parts.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class WidgetTexture : WidgetBehavior
{
    #region Fields

    private UITexture _texture;


    [SerializeField]
    private string _propName;

    [SerializeField]
    private string _pathFormat              = "Textures/{0}";

    #endregion

    #region Properties
    #endregion

    #region PublicMethods

    private void Awake()
    {
        if (null == _texture)
        {
            _texture = GetComponent<UITexture>();
        }
    }

    protected override void Refresh()
    {
        _texture.enabled = true;
        var textureName = _data.GetProp(_propName).ToString();
        var texture = ResourceManager.Instance.LoadAsset<Texture2D>(string.Format(_pathFormat, textureName), textureName);
        if (null == texture)
        {
            // Hides the component so a texture set by an earlier Refresh is not left showing.
            UnInit();
            Debug.LogError(string.Format("[Error]WidgetTexture::Refresh() Texture is not exist! \npropName = {0}\npathFormat = {1}\ntextureName = {2}", _propName, _pathFormat, textureName));
            return;
        }
        _texture.mainTexture = texture;
    }

    public override void UnInit()
    {
        _texture.enabled = false;
    }

    #endregion

    #region PrivateMethods
    #endregion
}
