// Stand-in for the game server: one player's profile state (renames, the head portraits seen) and
// the profile computed from the player's state.
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The renames so far; the first is free.
        /// </summary>
        public int SetNameNum;

        /// <summary>
        /// The owned portraits the player has seen in the portrait list (the others are new).
        /// </summary>
        public readonly HashSet<int> IconsSeen = new HashSet<int> { 1 };

        /// <summary>
        /// The portraits owned: TD_HeadPortrait rows of player portraits (IconType 0) whose Unlock, a
        /// player level, is empty or reached.
        /// </summary>
        public List<int> Icons()
        {
            List<int> icons = new List<int>();
            foreach (TD_HeadPortraitData row in Tables.Instance.TD_HeadPortraitDataList)
            {
                if (row.IconType == 0 && (string.IsNullOrEmpty(row.Unlock) || Level >= int.Parse(row.Unlock)))
                {
                    icons.Add(row.Id);
                }
            }
            return icons;
        }

        /// <summary>
        /// The profile others see: level, arena, trophies, guild (the no-guild badge without one), stats
        /// from the battle records, the card played most, hero and the current deck's cards (table ids at
        /// their levels).
        /// </summary>
        public S2CPlayerInfo Profile()
        {
            int wins = 0, threeCrowns = 0, trophyMax = Trophy;
            foreach (RecordTitleData record in Records)
            {
                wins += record.gettropy > 0 ? 1 : 0;
                threeCrowns += record.fighters[0].winstar == 3 ? 1 : 0;
                trophyMax = System.Math.Max(trophyMax, record.fighters[0].tropy);
            }
            HeroInfo hero = Heroes.Find(h => h.id == DeckHeroes[Deck - 1]);
            S2CPlayerInfo info = new S2CPlayerInfo
            {
                name = Name, level = Level, arean = Arena, trophy = Trophy, guildId = GuildId, guildLv = GuildLv,
                guildName = GuildName, guildIcon = Guild == null ? (int)Tables.Instance.Config("Guild_Badge_NoGuild") : Guild.Icon,
                state = new PlayerState { win = wins, cardSum = Cards.Count, winThree = threeCrowns, trophyMax = trophyMax, donateCardSum = DonatedCards },
                hero = hero.id, heroLv = hero.lv, heroExp = hero.exp, playerTag = PId.ToString(), icon = Icon,
            };
            foreach (KeyValuePair<int, int> played in CardsPlayed)
            {
                if (played.Value > CardsPlayed.GetValueOrDefault(info.alwaysUsedCard))
                {
                    info.alwaysUsedCard = played.Key;
                }
            }
            foreach (int cardId in Decks[Deck - 1])
            {
                info.cardDeck.Add(Cards.Find(c => c.cardId == cardId).cardTId);
            }
            return info;
        }
    }
}
