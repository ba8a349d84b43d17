/// <summary>
/// Shows the ProduceExp_I field's string as the label text.
/// </summary>
public class Slot_Label_Card_ProduceExp : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.ProduceExp_I.ToString());
    }
}
