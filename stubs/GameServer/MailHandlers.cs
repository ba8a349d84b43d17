// Stand-in for the game server: the mail requests (list, read, claim), computed from the player's
// mails; attachments are granted through Drops.
using DortaZo;

namespace GameServer
{
    public static class MailHandlers
    {
        public static void Register(Server server)
        {
            server.On<C2SMailDetail>(MsgCmdDef.HTTP_VIEW_TENMAIL, (p, req) =>
            {
                S2CMailDetail reply = new S2CMailDetail();
                reply.mailInfo.AddRange(p.Mails);
                return reply;
            });
            server.On<C2SOpenMail>(MsgCmdDef.HTTP_OPEN_MAIL, (p, req) =>
            {
                MailInfo mail = p.Mails.Find(m => m.mailId == req.mailId);
                if (null == mail)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                mail.isRead = true;
                return null;
            });
            // Claims a reward mail's attachments, once.
            server.On<C2SOperMail>(MsgCmdDef.HTTP_OPERATECTRL_PLAYER, (p, req) =>
            {
                MailInfo mail = p.Mails.Find(m => m.mailId == req.mailId);
                if (null == mail || mail.mailType != MailType.RewardMail)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                S2COperMail reply = new S2COperMail { mailId = mail.mailId, isOk = req.isOk };
                if (mail.isReceived)
                {
                    return ErrorCode.MAIL_REWARD_RECIEVED;
                }
                foreach (ChangeItem item in mail.mailReward)
                {
                    reply.changeItemList.Add(Drops.Give(p, new ChangeItem { type = item.type, id = item.id, num = item.num }));
                }
                mail.isReceived = mail.isGetReward = mail.isRead = true;
                return reply;
            });
        }
    }
}
