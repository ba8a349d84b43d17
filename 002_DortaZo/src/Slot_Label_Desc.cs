/// <summary>
/// 文本 描述
/// </summary>
public class Slot_Label_Desc : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Shows the description as stored.
        Value = data.QueryString(DisplayType.Desc_S.ToName());
    }
}
