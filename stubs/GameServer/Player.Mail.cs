// Stand-in for the game server: one player's mail (the list the mail board shows, read and received
// marks).
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The gold attached to a new player's welcome mail.
        /// </summary>
        public const int WelcomeGold = 500;

        /// <summary>
        /// The player's mails, newest last: a new player has the welcome mail (its title and text are
        /// language keys the client resolves); battles, guilds and invitations add theirs.
        /// </summary>
        public readonly List<MailInfo> Mails = new List<MailInfo>
        {
            NewMail(1, MailType.RewardMail, "[Mail_Welcome_Title]", "[Mail_Welcome_Content]", new ChangeItem { type = CHANGETYPE.GOLD, num = WelcomeGold }),
        };

        private static MailInfo NewMail(int mailId, MailType type, string title, string context, params ChangeItem[] rewards)
        {
            MailInfo mail = new MailInfo
            {
                mailId = mailId, mailType = type, title = title, context = context, pushPerson = string.Empty, pushTime = Now,
                familyName = string.Empty, mail_url = string.Empty,
            };
            mail.mailReward.AddRange(rewards);
            return mail;
        }

        /// <summary>
        /// The counts the tick sends for the red points: unread mails, achievements ready to claim;
        /// no PVE mails are made here.
        /// </summary>
        public int TickCount(TickType type)
        {
            switch (type)
            {
                case TickType.mail:
                    return Mails.FindAll(m => !m.isRead).Count;
                case TickType.achievement:
                    return Achievements().FindAll(a => a.state == QuestState.Completed).Count;
            }
            return 0;
        }
    }
}
