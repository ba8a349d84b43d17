/// <summary>
/// 文本 编号
/// </summary>
public class Slot_Label_TID : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Reads the key from ToString().
        Value = data.QueryString(DisplayType.TID.ToString());
    }
}
