/// <summary>
/// 开始的时间
/// </summary>
public class Slot_Label_Time_Start : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Shows the raw StartTime string, unlike Slot_Label_Time_Ago, which converts it.
        Value = data.QueryString(DisplayType.StartTime.ToString());
    }
}
