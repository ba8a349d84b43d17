// Stand-in for the game server: the one drop roller. Chests, and later battles, mail and rewards,
// give their contents through it, into the player's state, and reply with its change items.
using System;
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public static class Drops
    {
        private static readonly Random Rng = new Random();

        /// <summary>
        /// Rolls an item's drop (TD_Item DropShow, "type:count;..." by ItemDropType) into the player's
        /// state: gold, gems, exp and trophies as listed; Card (11) that many cards in all, drawn at
        /// random from the cards the player's arena (or the chest's, CompetitiveLevel, if higher) opens,
        /// of which Rare_Card, Epic_Card, Tale_Card (12-14) at least that many of rarity 2, 3, 4, cards
        /// the player lacks first. Returns the change items the replies carry
        /// (a card's id is the table id of the player's card at its level, num the copies won).
        /// </summary>
        public static List<ChangeItem> Roll(Player player, int itemId)
        {
            Dictionary<int, int> counts = new Dictionary<int, int>();
            TD_ItemData drop = Tables.Instance.Item(itemId);
            int arena = Math.Max(player.Arena, drop.CompetitiveLevel);
            foreach (string entry in drop.DropShow.Split(';'))
            {
                string[] pair = entry.Split(':');
                counts[int.Parse(pair[0])] = int.Parse(pair[1]);
            }
            List<ChangeItem> items = new List<ChangeItem>();
            List<int> cards = new List<int>();
            int anyRarity = 0;
            foreach (KeyValuePair<int, int> pair in counts)
            {
                if (pair.Key == (int)ItemDropType.Card)
                {
                    anyRarity += pair.Value;
                }
                else if (pair.Key > (int)ItemDropType.Card && pair.Key <= (int)ItemDropType.Tale_Card)
                {
                    anyRarity -= pair.Value;
                    Draw(player, arena, pair.Key - (int)ItemDropType.Card + 1, pair.Value, cards);
                }
                else
                {
                    items.Add(Give(player, new ChangeItem { type = (CHANGETYPE)pair.Key, num = pair.Value }));
                }
            }
            Draw(player, arena, 0, anyRarity, cards);
            // One change item a card, with all its copies.
            foreach (int cardTId in cards)
            {
                ChangeItem card = items.Find(item => item.type == CHANGETYPE.CARD && item.id == cardTId);
                if (card == null)
                {
                    items.Add(new ChangeItem { type = CHANGETYPE.CARD, id = cardTId, num = 1 });
                }
                else
                {
                    card.num++;
                }
            }
            foreach (ChangeItem item in items.FindAll(item => item.type == CHANGETYPE.CARD))
            {
                item.id = GiveCard(player, item.id, item.num).cardTId;
            }
            return items;
        }

        /// <summary>
        /// Gives one change item: gold, gems, exp and trophies add up, a card (id: any table id of its
        /// group) adds copies. Returns the item as the client reads it.
        /// </summary>
        public static ChangeItem Give(Player player, ChangeItem item)
        {
            switch (item.type)
            {
                case CHANGETYPE.GOLD:
                    player.Gold += item.num;
                    break;
                case CHANGETYPE.GEMS:
                    player.Gems += item.num;
                    break;
                case CHANGETYPE.EXP:
                    player.Exp += item.num;
                    break;
                case CHANGETYPE.TROPHY:
                    player.Trophy += item.num;
                    break;
                case CHANGETYPE.CARD:
                    item.id = GiveCard(player, item.id, item.num).cardTId;
                    break;
            }
            return item;
        }

        /// <summary>
        /// Adds copies of a card (any table id of its group) to the player's collection, a new card at
        /// level 1 (flagged new); returns the player's card.
        /// </summary>
        public static CardInfo GiveCard(Player player, int cardTId, int num)
        {
            Tables tables = Tables.Instance;
            TD_CardsData row = tables.Card(cardTId);
            CardInfo card = player.Cards.Find(c => c.cardId == row.CardGroupID);
            if (card == null)
            {
                TD_CardsData first = tables.TD_CardsDataList.Find(r => r.CardGroupID == row.CardGroupID && r.Level == 1);
                card = new CardInfo { cardId = row.CardGroupID, cardLv = 1, cardNum = 0, cardTId = first.CardID, newCheck = true, levelNum = tables.Rarity(first.Rarity, 1).UpgradeCardsCount };
                player.Cards.Add(card);
            }
            card.cardNum += num;
            return card;
        }

        /// <summary>
        /// Draws count cards (level-1 table ids) of a rarity (0: any) among those the arena opens; of a
        /// rarity, those the player lacks while there are any.
        /// </summary>
        private static void Draw(Player player, int arena, int rarity, int count, List<int> cards)
        {
            List<TD_CardsData> pool = Tables.Instance.TD_CardsDataList.FindAll(row =>
                row.IsUse && row.Level == 1 && row.AreaUnlock <= arena && (rarity == 0 || row.Rarity == rarity));
            List<TD_CardsData> lacking = pool.FindAll(row => !player.Cards.Exists(card => card.cardId == row.CardGroupID));
            if (rarity > 0 && lacking.Count > 0)
            {
                pool = lacking;
            }
            for (int i = 0; i < count && pool.Count > 0; i++)
            {
                cards.Add(pool[Rng.Next(pool.Count)].CardID);
            }
        }
    }
}
