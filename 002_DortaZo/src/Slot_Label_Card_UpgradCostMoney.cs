/// <summary>
/// Shows the UpgradCostMoney_I field's string as the label text.
/// </summary>
public class Slot_Label_Card_UpgradCostMoney : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.UpgradCostMoney_I.ToString());
    }
}
