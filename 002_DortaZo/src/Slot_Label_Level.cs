/// <summary>
/// 等级 文本
/// </summary>
public class Slot_Label_Level : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int level = data.QueryInt(DisplayType.Level_I.ToName());
        int isHave = data.QueryInt(DisplayType.IsHave_I.ToName());

        string str = string.Format(LocalizationManager.Text_LevelSpace, level);
        // When IsHave_I is 0 the label stays active but blank, because the Value setter enables
        // the object even for empty text.
        Value = isHave == 0 ? string.Empty : str;
    }
}
