// Stand-in for the game server: one player's in-memory state.
using System;
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        public Player(int pId, string token, Server server)
        {
            PId = pId;
            Token = token;
            Server = server;
            Tutorial = server.Tutorial;
            StartCollection();
            if (Tutorial)
            {
                // A tutorial player's first chest comes from the novice battles.
                BattleChests[0] = new BattleChest();
            }
        }

        /// <summary>
        /// The cards of a deck, as the client's deck board has slots.
        /// </summary>
        public const int DeckSize = 8;

        public readonly int PId;
        public readonly string Token;
        public readonly Server Server;
        public string Name = string.Empty;
        public int Level = 1;
        public int Exp;
        public int Trophy;
        public int Gold = 1000;
        public int Gems = 100;
        public int Arena = 1;
        public int Icon = 1;
        public int GuildId;
        public int Deck = 1;
        public bool FirstLogin = true;
        public readonly Dictionary<int, int> KeyValues = new Dictionary<int, int>();
        public readonly List<CardInfo> Cards = new List<CardInfo>();
        /// <summary>Decks 1 to 3: card (group) ids, and the hero of each.</summary>
        public readonly List<int>[] Decks = { new List<int>(), new List<int>(), new List<int>() };
        public readonly int[] DeckHeroes = new int[3];
        public readonly List<HeroInfo> Heroes = new List<HeroInfo>();

        public static int Now
        {
            get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        /// <summary>
        /// The start of the next day (UTC), when the shop's offers change.
        /// </summary>
        public static int MallRefreshTime
        {
            get { return (Now / 86400 + 1) * 86400; }
        }

        /// <summary>
        /// A new player's collection: one copy of each card that the card table opens in the player's
        /// arena, at level 1 (the card id is the group id, the table id that of the group's row at the
        /// card's level), the first with the copies its upgrade asks for; the hero table's heroes that no
        /// later level unlocks (TD_Level ActiveHeroId); deck i (from 0) holds a deck's worth of those cards
        /// from the i-th on, and the first hero.
        /// </summary>
        private void StartCollection()
        {
            Tables tables = Tables.Instance;
            foreach (TD_CardsData row in tables.TD_CardsDataList)
            {
                if (row.IsUse && row.Level == 1 && row.AreaUnlock <= Arena)
                {
                    // levelNum: the copies the next level asks for.
                    int levelNum = tables.Rarity(row.Rarity, 1).UpgradeCardsCount;
                    Cards.Add(new CardInfo { cardId = row.CardGroupID, cardLv = 1, cardNum = Cards.Count == 0 ? levelNum : 1, cardTId = row.CardID, newCheck = false, levelNum = levelNum });
                }
            }
            foreach (TD_HeroData hero in tables.TD_HeroDataList.FindAll(hero => !tables.TD_LevelDataList.Exists(row => row.ActiveHeroId == hero.id && row.lv > Level)))
            {
                Heroes.Add(new HeroInfo { id = hero.id, lv = 1, exp = 0, newCheck = false });
            }
            for (int i = 0; i < Decks.Length; i++)
            {
                for (int j = 0; j < DeckSize && j < Cards.Count; j++)
                {
                    Decks[i].Add(Cards[(i + j) % Cards.Count].cardId);
                }
                DeckHeroes[i] = Heroes[0].id;
            }
        }

        /// <summary>
        /// Today's card offers: for each rarity among the player's cards, one of those cards, turning
        /// daily (and with each re-roll, shift); price (gold each) and stock from the rarity's level-1
        /// row, nothing bought yet.
        /// </summary>
        public List<MallCardShow> MallCards(int shift = 0)
        {
            Tables tables = Tables.Instance;
            SortedDictionary<int, List<CardInfo>> byRarity = new SortedDictionary<int, List<CardInfo>>();
            foreach (CardInfo card in Cards)
            {
                int rarity = tables.Card(card.cardTId).Rarity;
                if (!byRarity.ContainsKey(rarity))
                {
                    byRarity[rarity] = new List<CardInfo>();
                }
                byRarity[rarity].Add(card);
            }
            List<MallCardShow> offers = new List<MallCardShow>();
            foreach (KeyValuePair<int, List<CardInfo>> pair in byRarity)
            {
                CardInfo card = pair.Value[(Now / 86400 + shift) % pair.Value.Count];
                TD_RarityData row = tables.Rarity(pair.Key, 1);
                offers.Add(new MallCardShow
                {
                    cardId = card.cardId, cardTId = card.cardTId, price = row.ShopPrice, buyNum = 0,
                    beLeftNum = row.ShopStock, beLeftNumMax = row.ShopStock, priceAll = row.ShopPrice * row.ShopStock,
                });
            }
            return offers;
        }

        /// <summary>
        /// The chests for sale (with a table price, "type:amount") of the player's arena and below.
        /// </summary>
        public List<MallChestShow> MallChests()
        {
            List<MallChestShow> offers = new List<MallChestShow>();
            foreach (TD_ItemData item in Tables.Instance.Items(ItemDropType.Chest))
            {
                if (item.CompetitiveLevel <= Arena && !string.IsNullOrEmpty(item.Price))
                {
                    offers.Add(new MallChestShow { chestId = item.ID, price = int.Parse(item.Price.Split(':')[1]) });
                }
            }
            return offers;
        }

        /// <summary>
        /// The gem or gold packs (ItemDropType.Gems, Gold) of the item table: cost from its price
        /// ("type:amount"), contents from its drop ("type:count").
        /// </summary>
        public static List<ItemShow> MallPacks(ItemDropType type)
        {
            List<ItemShow> offers = new List<ItemShow>();
            foreach (TD_ItemData item in Tables.Instance.Items(type))
            {
                string[] price = item.Price.Split(':');
                offers.Add(new ItemShow
                {
                    id = item.ID, name = item.Name, icon = item.Icon, effect = string.Empty, dropShow = item.DropShow,
                    cost = new ChangeItem { type = (CHANGETYPE)int.Parse(price[0]), num = int.Parse(price[1]) },
                    activityFlag = false, ArtsResources = string.Empty,
                });
            }
            return offers;
        }

        /// <summary>
        /// The player's currencies and progress as change items, the values as they stand.
        /// </summary>
        public List<ChangeItem> Properties()
        {
            List<ChangeItem> items = new List<ChangeItem>();
            items.Add(new ChangeItem { type = CHANGETYPE.GOLD, num = Gold });
            items.Add(new ChangeItem { type = CHANGETYPE.GEMS, num = Gems });
            items.Add(new ChangeItem { type = CHANGETYPE.EXP, num = Exp });
            items.Add(new ChangeItem { type = CHANGETYPE.TROPHY, num = Trophy });
            items.Add(new ChangeItem { type = CHANGETYPE.LEVEL, num = Level });
            items.Add(new ChangeItem { type = CHANGETYPE.ARENA, num = Arena });
            return items;
        }

        /// <summary>
        /// The key-values the client keeps on the server; a player outside the tutorial has the novice
        /// guide complete (TD_CommonConfig's NoviceGuide_Complete, "key_value"), a tutorial player what
        /// the guide wrote.
        /// </summary>
        public List<KeyValueStruct> KeyValueList()
        {
            List<KeyValueStruct> list = new List<KeyValueStruct>();
            foreach (KeyValuePair<int, int> pair in KeyValues)
            {
                list.Add(new KeyValueStruct { key = pair.Key, value = pair.Value });
            }
            string[] complete = Tables.Instance.TD_CommonConfigDataList.Find(row => row.Key == "NoviceGuide_Complete").Value.Split('_');
            if (!Tutorial && !KeyValues.ContainsKey(int.Parse(complete[0])))
            {
                list.Add(new KeyValueStruct { key = int.Parse(complete[0]), value = int.Parse(complete[1]) });
            }
            return list;
        }
    }
}
