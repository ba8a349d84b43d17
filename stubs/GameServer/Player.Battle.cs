// Stand-in for the game server: one player's battles (the match on the gate, the results, the records).
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The player's finished battles, the newest first, as the activity log shows them: id, stamp
        /// (Unix seconds), gettropy (the player's trophy change) and the fighters (the player first: userid,
        /// uname, lv, tropy after the battle, winstar = crowns, guild, cards; the bot with userid 0 and its
        /// npcext).
        /// </summary>
        public readonly List<RecordTitleData> Records = new List<RecordTitleData>();
    }
}
