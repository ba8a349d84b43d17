// Stand-in for the game server: the data tables it reads, from the same JSON files the client ships
// (Resources/Prefab/DataManage/<Manager>Prefab.json), read as the client's JsonUtility reads them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GameServer
{
    public class Tables
    {
        public List<TD_CardsData> TD_CardsDataList = new List<TD_CardsData>();
        public List<TD_RarityData> TD_RarityDataList = new List<TD_RarityData>();
        public List<TD_ItemData> TD_ItemDataList = new List<TD_ItemData>();
        public List<TD_HeroData> TD_HeroDataList = new List<TD_HeroData>();
        public List<TD_CommonConfigData> TD_CommonConfigDataList = new List<TD_CommonConfigData>();
        public List<TD_GoodsData> TD_GoodsDataList = new List<TD_GoodsData>();
        public List<TD_LevelData> TD_LevelDataList = new List<TD_LevelData>();
        public List<TD_UnitData> TD_UnitDataList = new List<TD_UnitData>();
        public List<TD_CompetitiveLevelData> TD_CompetitiveLevelDataList = new List<TD_CompetitiveLevelData>();
        public List<TD_GuildData> TD_GuildDataList = new List<TD_GuildData>();
        public List<TD_AchievementsData> TD_AchievementsDataList = new List<TD_AchievementsData>();
        public List<TD_TaskData> TD_TaskDataList = new List<TD_TaskData>();
        public List<TD_HeadPortraitData> TD_HeadPortraitDataList = new List<TD_HeadPortraitData>();
        public List<TD_NoviceBattleData> TD_NoviceBattleDataList = new List<TD_NoviceBattleData>();
        public List<TD_HeroLevelData> TD_HeroLevelDataList = new List<TD_HeroLevelData>();

        private static Tables _instance;

        public static Tables Instance
        {
            get
            {
                if (_instance == null)
                {
                    Tables tables = new Tables();
                    foreach (string name in new[] { "TD_CardsData", "TD_RarityData", "TD_ItemData", "TD_HeroData", "TD_CommonConfigData", "TD_GoodsData", "TD_LevelData", "TD_UnitData", "TD_CompetitiveLevelData", "TD_AchievementsData", "TD_TaskData", "TD_HeadPortraitData", "TD_GuildData", "TD_NoviceBattleData", "TD_HeroLevelData" })
                    {
                        // Each file fills its own list field, named like the client's manager field.
                        string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Prefab", "DataManage", name + "ManagePrefab.json");
                        JsonUtility.FromJsonOverwrite(File.ReadAllText(path), tables);
                    }
                    _instance = tables;
                }
                return _instance;
            }
        }

        public TD_CardsData Card(int cardTId)
        {
            return TD_CardsDataList.Find(row => row.CardID == cardTId);
        }

        /// <summary>
        /// The row of a card group at a level, or null past the group's last level.
        /// </summary>
        public TD_CardsData Card(int groupId, int level)
        {
            return TD_CardsDataList.Find(row => row.CardGroupID == groupId && row.Level == level);
        }

        public TD_LevelData Level(int lv)
        {
            return TD_LevelDataList.Find(row => row.lv == lv);
        }

        public TD_HeroLevelData HeroLevel(int lv)
        {
            return TD_HeroLevelDataList.Find(row => row.lv == lv);
        }

        /// <summary>
        /// The row of a rarity at a card level, as the client pairs them (TD_Cards Level and Rarity).
        /// </summary>
        public TD_RarityData Rarity(int rarity, int level)
        {
            return TD_RarityDataList.Find(row => row.Rarity == rarity && row.Lv == level);
        }

        public TD_UnitData Unit(int id)
        {
            return TD_UnitDataList.Find(row => row.Id == id);
        }

        /// <summary>
        /// An arena's row (TD_CompetitiveLevel Level).
        /// </summary>
        public TD_CompetitiveLevelData Arena(int level)
        {
            return TD_CompetitiveLevelDataList.Find(row => row.Level == level);
        }

        public TD_ItemData Item(int id)
        {
            return TD_ItemDataList.Find(row => row.ID == id);
        }

        public float Config(string key)
        {
            return float.Parse(TD_CommonConfigDataList.Find(row => row.Key == key).Value);
        }

        /// <summary>
        /// The items of one kind: a chest, or a pack of gold or gems (their Type is that ItemDropType).
        /// </summary>
        public List<TD_ItemData> Items(ItemDropType type)
        {
            return TD_ItemDataList.FindAll(row => row.Type == (int)type);
        }
    }
}
