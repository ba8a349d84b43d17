/// <summary>
/// 文本 胜利场次
/// </summary>
public class Slot_Label_Record_WinStart : Slot_Label
{
    /// <summary>
    /// Shows the WinStart_I field's string as the label text.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.WinStart_I.ToName());
    }
}
