/// <summary>
/// Shows the remaining-count integer placed into the localized Shop_Left_Cards format string.
/// </summary>
public class Slot_Label_BeLeftNum : Slot_Label
{
    //  剩余值 1%d张
    public override void SetInfo(ObjectData data)
    {
        Value = string.Format(LocalizationManager.Shop_Left_Cards, data.QueryInt(DisplayType.BeLeftNum.ToName()));
    }
}
