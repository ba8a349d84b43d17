/*
 * Chooses the sender line by mail type: a localized system name for announcements and rewards, and
 * the localized guild name for invite and dismiss mails. Group and PVE mails show the PushPerson_S
 * field as sent.
 */
using DortaZo;
/// <summary>
/// 邮件 来信人 or 来源
/// </summary>
public class Slot_Label_Mail_PushPersonName : Slot_Label
{
    // 显示文本
    public override void SetInfo(ObjectData data)
    {
        MailType t = (MailType)data.QueryInt(DisplayType.MailType_I.ToName());

        switch (t)
        {
            case MailType.AnnounceMail:
            case MailType.RewardMail:
                Value = LocalizationManager.MailInfo_System;
                break;
            case MailType.InviteMail:
            case MailType.DismissMail:
                Value = LocalizationManager.GuildInfo_Name;
                break;
            case MailType.GroupMail:
            case MailType.PVEBattleMail:
            case MailType.PVEResultMail:
            case MailType.PVECommonMail:
                Value = data.QueryString(DisplayType.PushPerson_S.ToName());
                break;
            // Any type not listed leaves the previous text and visibility unchanged.
            default:
                break;
        }
    }
}
