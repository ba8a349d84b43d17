/// <summary>
/// 价格 激活
/// </summary>
public class Slot_Label_Price_Active : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int leftNum = data.QueryInt(DisplayType.BeLeftNum.ToName());
        int leftNumMax = data.QueryInt(DisplayType.BeLeftNumMax.ToName());

        // Shown while either the remaining count or its maximum is positive; hidden when both are
        // zero or less.
        Active = leftNum > 0 || leftNumMax > 0;
    }
}
