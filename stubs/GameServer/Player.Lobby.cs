// Stand-in for the game server: one player's lobby and card state (level, read marks, card upgrades).
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The day (days since the epoch, UTC) the player last looked at the shop's card offers.
        /// </summary>
        public int MallCardSeenDay = -1;

        /// <summary>
        /// The shop's card offers are new until looked at on the day they turned.
        /// </summary>
        public bool MallCardNew
        {
            get { return MallCardSeenDay != Now / 86400; }
        }

        /// <summary>
        /// Adds experience; the player levels up while it reaches the level row's Exp (cumulative)
        /// and a next level exists, and takes the hero that a level reached unlocks (ActiveHeroId).
        /// </summary>
        public void AddExp(int exp)
        {
            Tables tables = Tables.Instance;
            Exp += exp;
            while (tables.Level(Level + 1) != null && Exp >= tables.Level(Level).Exp)
            {
                Level++;
                int heroId = tables.Level(Level).ActiveHeroId;
                if (heroId > 0 && !Heroes.Exists(h => h.id == heroId))
                {
                    Heroes.Add(new HeroInfo { id = heroId, lv = 1, exp = 0, newCheck = true });
                }
            }
        }

        /// <summary>
        /// Upgrades a card by the rarity row of its level: takes the row's gold and copies, raises the
        /// level (the group's next row), adds the row's experience.
        /// </summary>
        public object UpgradeCard(int cardId)
        {
            Tables tables = Tables.Instance;
            CardInfo card = Cards.Find(c => c.cardId == cardId);
            TD_CardsData next = null == card ? null : tables.Card(cardId, card.cardLv + 1);
            if (null == next)
            {
                return ErrorCode.CARD_UP_FAIL;
            }
            TD_RarityData row = tables.Rarity(next.Rarity, card.cardLv);
            if (row.UpgradeCardsCount <= 0 || card.cardNum < row.UpgradeCardsCount)
            {
                return ErrorCode.CARD_UP_FAIL;
            }
            if (Gold < row.UpgradeCost)
            {
                return ErrorCode.GOLD_LACK;
            }
            Gold -= row.UpgradeCost;
            card.cardNum -= row.UpgradeCardsCount;
            card.cardLv++;
            card.cardTId = next.CardID;
            card.levelNum = tables.Rarity(next.Rarity, card.cardLv).UpgradeCardsCount;
            AddExp(row.UpgradeExp);
            S2CCardUpgrade reply = new S2CCardUpgrade { cardInfo = card };
            reply.changeItem.Add(new ChangeItem { type = CHANGETYPE.GOLD, num = -row.UpgradeCost });
            reply.changeItem.Add(new ChangeItem { type = CHANGETYPE.EXP, num = row.UpgradeExp });
            return reply;
        }

        /// <summary>
        /// Clears the mark a read names: a card's, the hero's, the shop's card offers' or a battle-chest
        /// slot's (id: the slot).
        /// </summary>
        public void ClearNew(NewCheckType type, int id)
        {
            switch (type)
            {
                case NewCheckType.CARD_NEW:
                    Cards.ForEach(c => c.newCheck &= c.cardId != id);
                    break;
                case NewCheckType.HERO:
                    Heroes.ForEach(h => h.newCheck &= h.id != id);
                    break;
                case NewCheckType.MALL_CARD:
                    MallCardSeenDay = Now / 86400;
                    break;
                case NewCheckType.BATTLE_CHEST:
                    BattleChests[id].newCheck = false;
                    break;
            }
        }
    }
}
