/// <summary>
/// Builds a sprite name from the value under the inspector-chosen DisplayType and the format, for
/// example "{0}" with "sword" gives "sword".
/// </summary>
public class Slot_Sprite_Prop_Type : Slot_Sprite
{
    [UnityEngine.SerializeField]
    private DisplayType propType;

    // 格式
    public string format = "{0}";

    public override void SetInfo(ObjectData data)
    {
        string spriteName = data.QueryString(propType.ToName());
        SpriteName = string.Format(format, spriteName);
    }
}
