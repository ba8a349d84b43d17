/// <summary>
/// 文本 成员Level
/// </summary>
public class Slot_Label_memberLv : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Turns the MemberLV integer into localized text through
        // LocalizationManager.Get_GuildMemberLV.
        Value = LocalizationManager.Get_GuildMemberLV(data.QueryInt(DisplayType.MemberLV.ToName()));
    }
}
