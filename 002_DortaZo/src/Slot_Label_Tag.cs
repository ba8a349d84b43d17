/// <summary>
/// 文本 标签
/// </summary>
public class Slot_Label_Tag : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // A missing tag still shows the "#" prefix.
        Value = "#" + data.QueryString(DisplayType.Tag.ToName());
    }
}
