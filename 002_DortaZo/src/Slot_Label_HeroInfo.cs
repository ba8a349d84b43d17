/// <summary>
/// 武将简介文本
/// </summary>
public class Slot_Label_HeroInfo : Slot_Label
{
    /// <summary>
    /// Shows the HeroInfo_S string; an empty value leaves the label blank but active.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.HeroInfo_S.ToName());
    }
}
