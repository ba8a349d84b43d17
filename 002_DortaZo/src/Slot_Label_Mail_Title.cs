/*
 * Shows the mail title by type. Server-sent types pass their Title_S string through
 * GameTools.ParseLanguage. Guild invite and dismiss mails use fixed localized titles.
 */
using DortaZo;
public class Slot_Label_Mail_Title : Slot_Label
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
            case MailType.PVECommonMail:
                Value = GameTools.ParseLanguage(data.QueryString(DisplayType.Title_S.ToName()));
                break;
            case MailType.InviteMail:
                Value = LocalizationManager.MailInvite_Title;
                break;
            case MailType.DismissMail:
                Value = LocalizationManager.MailKick_Title;
                break;
            // Any type not listed leaves the previous text unchanged.
            default:
                break;
        }
    }
}
