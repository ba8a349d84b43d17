/// <summary>
/// Maps the GuildType integer to the localized closed, invite or open text. Any other value assigns
/// nothing, so the label keeps its previous text and visibility.
/// </summary>
public class Slot_Label_GuildType : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        DortaZo.GuildType guildType = (DortaZo.GuildType)data.QueryInt(DisplayType.GuildType.ToName());

        switch (guildType)
        {
            case DortaZo.GuildType.CLOSE:
                Value = LocalizationManager.GuildChat_GuildType_Close;
                break;
            case DortaZo.GuildType.INVITE:
                Value = LocalizationManager.GuildChat_GuildType_Invite;
                break;
            case DortaZo.GuildType.OPEN:
                Value = LocalizationManager.GuildChat_GuildType_Open;
                break;
            default:
                break;
        }
    }
}
