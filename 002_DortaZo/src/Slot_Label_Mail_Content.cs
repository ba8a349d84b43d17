/*
 * Picks the mail body text by mail type. Server-sent types run their Context_S string through
 * GameTools.ParseLanguage. Guild invite and dismiss mails show fixed localized descriptions.
 */
using DortaZo;
public class Slot_Label_Mail_Content : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        MailType t = (MailType)data.QueryInt(DisplayType.MailType_I.ToName());

        switch (t)
        {
            case MailType.AnnounceMail:
            case MailType.RewardMail:
            case MailType.GroupMail:
            case MailType.PVEBattleMail:
            case MailType.PVEResultMail:
                Value = GameTools.ParseLanguage(data.QueryString(DisplayType.Context_S.ToName()));
                break;
            case MailType.InviteMail:
                Value = LocalizationManager.MailInvite_Des;
                break;
            case MailType.DismissMail:
                Value = LocalizationManager.MailKick_Des;
                break;
            // Any type not listed leaves the label's previous text and visibility unchanged.
            default:
                break;
        }
    }
}
