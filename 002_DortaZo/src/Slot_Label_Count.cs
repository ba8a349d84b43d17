/// <summary>
/// 文本 数量
/// </summary>
public class Slot_Label_Count : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // The key comes from ToString() and the value is shown unformatted.
        base.Value = data.QueryString(DisplayType.Count_I.ToString());
    }
}
