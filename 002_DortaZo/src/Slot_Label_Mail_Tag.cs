/*
 * Shows a category tag for a mail's sender. Announcements and rewards get the service tag, and
 * guild and group mails get the guild tag. PVE mails get the localized "MailInfo_Pve" text.
 */
using DortaZo;
/// <summary>
/// 邮件 来信人 标签
/// </summary>
public class Slot_Label_Mail_Tag : Slot_Label
{
    // 显示文本
    public override void SetInfo(ObjectData data)
    {
        MailType t = (MailType)data.QueryInt(DisplayType.MailType_I.ToName());

        switch (t)
        {
            case MailType.AnnounceMail:
            case MailType.RewardMail:
                Value = LocalizationManager.MailInfo_Service;
                break;
            case MailType.InviteMail:
            case MailType.DismissMail:
            case MailType.GroupMail:
                Value = LocalizationManager.Guild;
                break;
            case MailType.PVEBattleMail:
            case MailType.PVEResultMail:
            case MailType.PVECommonMail:
                Value = "MailInfo_Pve".ToLanguage();
                break;
            // Any type not listed leaves the previous text and visibility unchanged.
            default:
                break;
        }
    }
}
