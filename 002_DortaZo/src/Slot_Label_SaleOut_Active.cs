/// <summary>
/// 卖光 激活
/// </summary>
public class Slot_Label_SaleOut_Active : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int leftNum = data.QueryInt(DisplayType.BeLeftNum.ToName());

        // Shown only when the remaining count is zero or negative.
        Active = leftNum <= 0;
    }
}
