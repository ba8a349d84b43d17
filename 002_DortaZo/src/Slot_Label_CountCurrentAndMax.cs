/// <summary>
/// 当前 残页进度条 文本
/// </summary>
public class Slot_Label_CountCurrentAndMax : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int count = data.QueryInt(DisplayType.Count_I.ToName());
        int maxCount = data.QueryInt(DisplayType.MaxCount_I.ToName());

        // With a positive max, count 3 and max 10 show "3/10".
        if (maxCount > 0)
        {
            Value = string.Format("{0}/{1}", count, maxCount);
        }
        else
        {
            // A max of zero or less shows the localized max-level text instead of a ratio.
            Value = LocalizationManager.GENERAL_MAX_LEVEL;
        }
    }
}
