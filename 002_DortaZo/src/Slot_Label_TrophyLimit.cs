/// <summary>
/// Shows the TrophyLimit field's string as the label text.
/// </summary>
public class Slot_Label_TrophyLimit : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.TrophyLimit.ToName());
    }
}
