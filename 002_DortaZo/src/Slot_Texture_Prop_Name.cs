/// <summary>
/// Loads a Texture2D through ResourceManager from a path built from the value under propName. For
/// example, "sword" gives "Textures/Icon/sword", and the raw value is passed as the second
/// argument.
/// </summary>
public class Slot_Texture_Prop_Name : Slot_Texture
{
    [UnityEngine.SerializeField]
    private string propName;

    // 格式
    public string format = "Textures/Icon/{0}";

    // 显示文本
    public override void SetInfo(ObjectData data)
    {
        string propValue = data.QueryString(propName);
        MainTexture = ResourceManager.Instance.LoadAsset<UnityEngine.Texture2D>(string.Format(format, propValue),propValue);
    }
}
