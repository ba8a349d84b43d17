/// <summary>
/// 之前的时间
/// </summary>
public class Slot_Label_Time_Ago : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Converts the integer StartTime through GameTools.TimestampToStr before showing it.
        Value = GameTools.TimestampToStr(data.QueryInt(DisplayType.StartTime));
    }
}
