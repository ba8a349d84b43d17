/*
 * Binding data for one piece of a hero story entry: a text, its content type stored as an int, and
 * an optional picture. GetData builds one context per piece. Text types keep the string, while
 * Picture loads a texture from the story-hero folder, using the string as both the path suffix and
 * the asset name.
 */
using EZData;
using UnityEngine;

public class HeroPresentationContentContext : Context
{
    private const string _path = "Textures/StoryHero/";

    private readonly Property<string> _privateStringValueProperty = new Property<string>();
    public Property<string> StringValueProperty { get { return _privateStringValueProperty; } }
    public string StringValue { get { return StringValueProperty.GetValue(); } set { StringValueProperty.SetValue(value); } }

    private readonly Property<int> _privateStringTypeProperty = new Property<int>();
    public Property<int> StringTypeProperty { get { return _privateStringTypeProperty; } }
    /// <summary>
    /// The type is bound as an int. The getter and setter cast to and from
    /// HeroPresentationContentType.
    /// </summary>
    public HeroPresentationContentType StringType { get { return (HeroPresentationContentType)StringTypeProperty.GetValue(); } set { StringTypeProperty.SetValue((int)value); } }

    private readonly Property<Texture2D> _privateTextureValueProperty = new Property<Texture2D>();
    public Property<Texture2D> TextureValueProperty { get { return _privateTextureValueProperty; } }
    public Texture2D TextureValue { get { return TextureValueProperty.GetValue(); } set { TextureValueProperty.SetValue(value); } }

    public static HeroPresentationContentContext GetData(string str, HeroPresentationContentType type)
    {
        HeroPresentationContentContext data = new HeroPresentationContentContext();
        data.StringType = type;
        switch (type)
        {
            case HeroPresentationContentType.Content:
            case HeroPresentationContentType.Location:
            case HeroPresentationContentType.Reply:
                data.StringValue = str;
                break;
            case HeroPresentationContentType.Picture:
                // For example, a value of hero01 loads Textures/StoryHero/hero01 with asset name
                // hero01.
                data.TextureValue = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<Texture2D>(_path + str, str);
                break;
        }
        data.StringValue = GameTools.ToLanguage(str);
        return data;
    }
}
