/// <summary>
/// Shows the arena value placed into the localized GENERAL_ARENA_LV format string.
/// </summary>
public class Slot_Label_Arena : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        Value = string.Format("GENERAL_ARENA_LV".ToLanguage(), data.QueryString(DisplayType.Arena_I.ToName()));
    }
}
