// Stand-in for the game server: the rankings, computed from the server's players: this season's
// players by trophies, the guilds by their members' trophies, and last season's snapshot.
using System.Collections.Generic;
using System.Linq;
using DortaZo;

namespace GameServer
{
    public static class RankingHandlers
    {
        /// <summary>
        /// A season lasts a week (UTC weeks from the epoch).
        /// </summary>
        private const int SeasonLength = 7 * 86400;

        private static int _season = Player.Now / SeasonLength;

        /// <summary>
        /// Last season's players by trophies, as they stood at the first ranking request of the next
        /// season (none in the server's first season).
        /// </summary>
        private static readonly List<LastRacePlayerRankInfo> LastSeason = new List<LastRacePlayerRankInfo>();

        public static void Register(Server server)
        {
            server.On<C2SViewPlayerRanking>(MsgCmdDef.HTTP_VIEW_PLAYRANKLIST, (p, req) =>
            {
                TurnSeason(server);
                S2CViewPlayerRanking reply = new S2CViewPlayerRanking { timeRemaining = (_season + 1) * SeasonLength - Player.Now };
                foreach (Player player in ByTrophies(server))
                {
                    string playId = player.PId.ToString();
                    reply.playerRankInfo.Add(new PlayerRankInfo
                    {
                        playId = playId, name = player.Name, level = player.Level, trophy = player.Trophy, familyName = player.GuildName,
                        lastRanking = LastSeason.FindIndex(last => last.playId == playId) + 1, iconId = player.Icon,
                    });
                }
                return reply;
            });
            // The guilds by their members' trophies.
            server.On<C2SViewFamilyRanking>(MsgCmdDef.HTTP_VIEW_FAMILYRANKLIST, (p, req) =>
            {
                S2CViewFamilyRanking reply = new S2CViewFamilyRanking();
                foreach (Guild guild in server.Guilds.OrderByDescending(guild => guild.Score))
                {
                    reply.familyRankInfo.Add(new FamilyRankInfo
                    {
                        familyId = guild.Id.ToString(), name = guild.Name, num = guild.Members.Count, trophy = guild.Score, familyIcon = guild.Icon,
                    });
                }
                return reply;
            });
            server.On<C2SLastPlayerRanking>(MsgCmdDef.HTTP_VIEW_LASTRANKLIST, (p, req) =>
            {
                TurnSeason(server);
                S2CLastPlayerRanking reply = new S2CLastPlayerRanking();
                reply.lastRacePlayerRankInfo.AddRange(LastSeason);
                return reply;
            });
        }

        private static IEnumerable<Player> ByTrophies(Server server)
        {
            return server.Players().OrderByDescending(player => player.Trophy).ThenBy(player => player.PId);
        }

        /// <summary>
        /// When a new season has begun, keeps the ranking as it stood as last season's.
        /// </summary>
        private static void TurnSeason(Server server)
        {
            if (Player.Now / SeasonLength == _season)
            {
                return;
            }
            _season = Player.Now / SeasonLength;
            LastSeason.Clear();
            foreach (Player player in ByTrophies(server))
            {
                LastSeason.Add(new LastRacePlayerRankInfo { playId = player.PId.ToString(), name = player.Name, level = player.Level, trophy = player.Trophy, familyName = player.GuildName });
            }
        }
    }
}
