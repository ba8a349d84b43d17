/// <summary>
/// 文本 工会名字
/// </summary>
public class Slot_Label_GuildName : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        string guildName = data.QueryString(DisplayType.GuildName_S.ToName());
        // A null or empty guild name falls back to the localized "No_Guild" text.
        Value = !string.IsNullOrEmpty(guildName) ? guildName : "No_Guild".ToLanguage();
    }
}
