/// <summary>
/// Builds a sprite name from the value under the inspector key propName and the format. For
/// example, "icon_{0}" with "7" gives "icon_7".
/// </summary>
public class Slot_Sprite_Prop_Name : Slot_Sprite
{
    [UnityEngine.SerializeField]
    private string propName;

    // 格式
    public string format = "{0}";

    // 显示文本
    public override void SetInfo(ObjectData data)
    {
        string spriteName = data.QueryString(propName);
        SpriteName = string.Format(format, spriteName);
    }
}
