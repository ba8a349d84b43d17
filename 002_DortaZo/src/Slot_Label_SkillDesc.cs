/// <summary>
/// 技能描述文本
/// </summary>
public class Slot_Label_SkillDesc : Slot_Label
{
    /// <summary>
    /// Shows the SkillDesc_S field's string as the label text.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(DisplayType.SkillDesc_S.ToName());
    }
}
