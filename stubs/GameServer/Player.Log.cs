// Stand-in for the game server: one player's guild donation log, as the activity log shows it.
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The cards the player asked for and gave in the guild; empty until guilds take donations.
        /// </summary>
        public readonly List<DonateCardLog> DonateLog = new List<DonateCardLog>();
    }
}
