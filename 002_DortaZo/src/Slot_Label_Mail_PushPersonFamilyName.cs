/*
 * Shows the sender's family name for guild and group mails, and clears it for system and PVE
 * mails.
 */
using DortaZo;
public class Slot_Label_Mail_PushPersonFamilyName : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        MailType t = (MailType)data.QueryInt(DisplayType.MailType_I.ToName());

        switch (t)
        {
            case MailType.AnnounceMail:
            case MailType.RewardMail:
            case MailType.PVEBattleMail:
            case MailType.PVEResultMail:
            case MailType.PVECommonMail:
                // Uses empty text rather than hiding, so the label stays active but blank.
                Value = string.Empty;
                break;
            case MailType.InviteMail:
            case MailType.DismissMail:
            case MailType.GroupMail:
                Value = data.QueryString(DisplayType.PushPersonFamily_S.ToName());
                break;
            // Any type not listed leaves the previous text in place.
            default:
                break;
        }
    }
}
