/*
 * Chooses a mail icon from the mail type and its read flag.
 */
using DortaZo;

public class Slot_Sprite_Mail_Icon : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        int type = data.QueryInt(DisplayType.MailType_I.ToName());
        bool isRead = data.QueryBool(DisplayType.IsRead_B.ToName());
        MailType t = (MailType)type;
        // Announcements and PVE mails share the "_1" icons and rewards use "_2". Invite, dismiss
        // and group mails use "_3". Unread mails use the Unread name and read mails use the Read
        // name. Any type not listed leaves the sprite unchanged.
        switch (t)
        {
            case MailType.AnnounceMail:
                SpriteName = !isRead ? "Icon_Mail_Unread_1" : "Icon_Mail_Read_1"; 
                break;
            case MailType.RewardMail:
                SpriteName = !isRead ? "Icon_Mail_Unread_2" : "Icon_Mail_Read_2"; 
                break;
            case MailType.InviteMail:
            case MailType.DismissMail:
            case MailType.GroupMail:
                SpriteName = !isRead ? "Icon_Mail_Unread_3" : "Icon_Mail_Read_3"; 
                break;
            case MailType.PVEBattleMail:
            case MailType.PVEResultMail:
            case MailType.PVECommonMail:
                SpriteName = !isRead ? "Icon_Mail_Unread_1" : "Icon_Mail_Read_1";
                break;
            default:
                break;
        }
    }
}
