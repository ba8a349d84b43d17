public class Slot_Label_GuildType : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        // 1 is open, 2 is invite-only, 3 is closed.
        int t = data.QueryInt(DisplayType.GuildType.ToName());

        switch (t)
        {
            case 3:
                Value = LocalizationManager.GuildChat_GuildType_Close;
                break;
            case 2:
                Value = LocalizationManager.GuildChat_GuildType_Invite;
                break;
            case 1:
                Value = LocalizationManager.GuildChat_GuildType_Open;
                break;
            // Other values leave the previous text untouched.
            default:
                break;
        }
    }
}
