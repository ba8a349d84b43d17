/*
 * Shows how long a mail has left before it expires, or hides the label for PVE mails.
 */
using DortaZo;
using UnityEngine;
public class Slot_Label_Mail_LeftTime : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        MailType t = (MailType)data.QueryInt(DisplayType.MailType_I.ToName());
        switch (t)
        {
            case MailType.AnnounceMail:
            case MailType.RewardMail:
            case MailType.InviteMail:
            case MailType.DismissMail:
            case MailType.GroupMail:
                long pushTime = data.QueryLong(DisplayType.PushTime_L.ToName());
                // long.Parse throws if the Mail_Expire config value is not an integer.
                long expireTime = long.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Mail_Expire").Value);
                pushTime += expireTime;
                // Remaining time is push time plus the expiry span, minus server time. For
                // example, push 1000, expire 86400 and server time 2000 give 85400.
                Value = GameTools.GetMailLeftTime((int)(pushTime - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime));
                break;
            case MailType.PVEBattleMail:
            case MailType.PVEResultMail:
            case MailType.PVECommonMail:
                // PVE mails hide the label through Active, which calls SetEnable(false).
                Active = false;
            break;
            default:
                break;
        }

    }
}
