/// <summary>
/// 文本 工会 人数
/// </summary>
public class Slot_Label_GuildMemberCount : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // Joins the member count with the configured Guild_Max_Member value, for example "12/30".
        // The text is never empty, so format always applies.
        Value = data.QueryString(DisplayType.Count_I.ToName()) + "/" +
            TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Max_Member").Value;
    }
}
