/// <summary>
/// 文本 斩将星
/// </summary>
public class Slot_Label_Trophy : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Shows the trophy count as stored.
        Value = data.QueryString(DisplayType.Trophy_I.ToName());
    }
}
