/// <summary>
/// Loads a Texture2D through ResourceManager from a path built from the inspector-chosen
/// DisplayType's value. For example, "axe" gives "Textures/Icon/axe", and the raw value is passed
/// as the second argument.
/// </summary>
public class Slot_Texture_Prop_Type : Slot_Texture
{
    [UnityEngine.SerializeField]
    private DisplayType propType;

    // 格式
    public string format = "Textures/Icon/{0}";

    public override void SetInfo(ObjectData data)
    {
        string propValue = data.QueryString(propType.ToName());
        MainTexture = ResourceManager.Instance.LoadAsset<UnityEngine.Texture2D>(string.Format(format, propValue), propValue);
    }
}
