// Stand-in for the game server: one player's guild state (the guild, the rank in it, the daily counters
// of card requests and donations).
using System.Linq;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The player's guild (GuildId is its id), or null.
        /// </summary>
        public Guild Guild;

        /// <summary>
        /// The guild's name, empty without one.
        /// </summary>
        public string GuildName
        {
            get { return Guild == null ? string.Empty : Guild.Name; }
        }

        public GuildMemberLv GuildLv;

        /// <summary>
        /// The cards the player has given in guilds, as the profile counts them.
        /// </summary>
        public int DonatedCards;

        private readonly GuildDaily _guildDaily = new GuildDaily();

        /// <summary>
        /// The daily counters as they stand now: the donation points of the Guild_DonPoints_CD window that
        /// holds now (donatedResetTime its start), the card requests of the day that began at
        /// Guild_Daily_Request_Reboot o'clock (UTC+8, as the client counts), the time of the last leave.
        /// </summary>
        public GuildDaily GuildDaily
        {
            get
            {
                Tables tables = Tables.Instance;
                int cd = (int)tables.Config("Guild_DonPoints_CD");
                if (Now - _guildDaily.donatedResetTime >= cd)
                {
                    _guildDaily.donated = 0;
                    _guildDaily.donatedResetTime = Now - (Now - _guildDaily.donatedResetTime) % cd;
                }
                int reboot = 8 * 3600 - (int)tables.Config("Guild_Daily_Request_Reboot") * 3600;
                if ((_guildDaily.reqCardTime + reboot) / 86400 != (Now + reboot) / 86400)
                {
                    _guildDaily.reqCardNum = 0;
                }
                _guildDaily.memberlv = GuildLv;
                return _guildDaily;
            }
        }

        /// <summary>
        /// A mail from a member of the player's guild (GroupMail) or of the guild that invites the player
        /// (InviteMail, familyId the guild).
        /// </summary>
        public void GuildMail(MailType type, Player from, string title, string context)
        {
            MailInfo mail = NewMail(Mails.Count == 0 ? 1 : Mails.Max(m => m.mailId) + 1, type, title, context);
            mail.pushPerson = from.Name;
            mail.userIcon = from.Icon;
            mail.familyId = from.Guild.Id;
            mail.familyName = from.Guild.Name;
            mail.familyIcon = from.Guild.Icon;
            Mails.Add(mail);
        }

        /// <summary>
        /// The player as a guild member.
        /// </summary>
        public GuildMemberInfo GuildMember()
        {
            return new GuildMemberInfo { pId = PId, name = Name, icon = Icon, lv = Level, trophy = Trophy, memberLv = GuildLv, donated = DonatedCards };
        }
    }
}
