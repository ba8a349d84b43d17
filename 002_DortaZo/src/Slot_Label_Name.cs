/// <summary>
/// 文本 姓名 名称 标题
/// </summary>
public class Slot_Label_Name : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Reads the property key from ToString().
        Value = data.QueryString(DisplayType.Name_S.ToString());
    }
}
