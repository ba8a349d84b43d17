/// <summary>
/// 玩家等级
/// </summary>
public class Slot_Label_PlayerLevel : Slot_Label
{
    /// <summary>
    /// Shows the PlayerLevel field's string as the label text.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.PlayerLevel.ToName());
    }
}
