/// <summary>
/// Shows the CostStr_S field's string as the label text.
/// </summary>
public class Slot_Label_CostStr : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.CostStr_S.ToName());
    }
}
