/// <summary>
/// 文本 捐献
/// </summary>
public class Slot_Label_Donate : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Shows the donated value as stored.
        Value = data.QueryString(DisplayType.Donated.ToName());
    }
}
