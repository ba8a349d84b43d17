// Stand-in for the game server: one player's battles (the match on the gate, the results, the records).
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The trophies a win brings and a loss takes (down to 0).
        /// </summary>
        public const int WinTrophies = 30;

        /// <summary>
        /// The battle the player is matched for or fighting on the gate; null in the lobby.
        /// </summary>
        public Match Match;

        /// <summary>
        /// The player's finished battles, the newest first, as the activity log shows them: id, stamp
        /// (Unix seconds), gettropy (the player's trophy change) and the fighters (the player first: userid,
        /// uname, lv, tropy after the battle, winstar = crowns, guild, cards; the bot with userid 0 and its
        /// npcext).
        /// </summary>
        public readonly List<RecordTitleData> Records = new List<RecordTitleData>();

        /// <summary>
        /// The cards (TD_Cards ids) the player played in battles on the gate, each with the times played.
        /// </summary>
        public readonly Dictionary<int, int> CardsPlayed = new Dictionary<int, int>();

        /// <summary>
        /// Takes a battle's end into the state: the trophies (win 1, draw 0, loss -1), on a win the
        /// arena's gold (TD_CompetitiveLevel VictoryGold, "type:amount") and its silver chest into a free
        /// slot (none when all are full), the deck's hero (HeroWin), the arena the trophies reach and the
        /// record. Returns GAME_FINISH.
        /// </summary>
        public S2CGameFinish FinishBattle(int win, int crowns, int lostCrowns, List<RecordUserData> fighters)
        {
            TD_CompetitiveLevelData arena = Tables.Instance.Arena(Arena);
            int score = System.Math.Max(win * WinTrophies, -Trophy);
            S2CGameFinish finish = new S2CGameFinish { win = win, getstar = crowns, losestar = lostCrowns, score = score };
            finish.giveitems.Add(Drops.Give(this, new ChangeItem { type = CHANGETYPE.TROPHY, num = score }));
            if (win == 1)
            {
                string[] gold = arena.VictoryGold.Split(':');
                finish.randomGiveItems.Add(Drops.Give(this, new ChangeItem { type = (CHANGETYPE)int.Parse(gold[0]), num = int.Parse(gold[1]) }));
                finish.chestid = PutChest(arena.SilverChest) >= 0 ? arena.SilverChest : 0;
            }
            HeroInfo hero = Heroes.Find(h => h.id == DeckHeroes[Deck - 1]);
            finish.giveitems.AddRange(HeroWin(hero, win == 1));
            finish.heroid = hero.id;
            finish.herolv = hero.lv;
            finish.heroexp = hero.exp;
            Arena = Tables.Instance.TD_CompetitiveLevelDataList.FindLast(row => row.TrophyLimit <= Trophy).Level;
            finish.arenaLevel = Arena;
            RecordTitleData record = new RecordTitleData { id = PId + "_" + Records.Count, stamp = Now, gettropy = score };
            record.fighters.AddRange(fighters.FindAll(f => f.userid == PId));
            record.fighters.AddRange(fighters.FindAll(f => f.userid != PId));
            record.fighters[0].tropy = Trophy;
            Records.Insert(0, record);
            return finish;
        }

        /// <summary>
        /// A win counts toward the hero's exp; while the exp reaches its level's TotalWin (TD_HeroLevel, a
        /// running count of wins) and a next level exists, the hero rises and the reached level's reward
        /// for the hero goes into the state. Returns those rewards.
        /// </summary>
        private List<ChangeItem> HeroWin(HeroInfo hero, bool won)
        {
            List<ChangeItem> rewards = new List<ChangeItem>();
            hero.exp += won ? 1 : 0;
            while (Tables.Instance.HeroLevel(hero.lv + 1) != null && hero.exp >= Tables.Instance.HeroLevel(hero.lv).TotalWin)
            {
                hero.lv++;
                Tables.Instance.HeroLevel(hero.lv).GetHeroLevelUpRewards(hero.id).ForEach(item => rewards.Add(Drops.Give(this, item)));
            }
            return rewards;
        }
    }
}
