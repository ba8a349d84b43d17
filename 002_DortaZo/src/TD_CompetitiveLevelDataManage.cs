/*
 * Defines a serializable per-level data row and a manager for those rows. The manager loads them
 * from a prefab on first access to Instance and indexes them by Level in a static dictionary.
 * Lookups by level log and return null when nothing matches. Clone produces an independent row
 * with every field copied.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


[Serializable]
public class TD_CompetitiveLevelData
{
	/// <summary>
	/// Hidden in the Unity Inspector but still serialized, and Clone copies it.
	/// </summary>
	[HideInInspector]
	public bool ShowPosition = false;
	
	public int Level;
	public string Name;
	public int TrophyLimit;
	public string UnlockScene;
	public string UnlockIcon;
	public string UnlockCard;
	public int RequireCommonDonation;
	public int RequireRareDonation;
	public int CommonDonation;
	public int RareDonation;
	public int DailyDonationCapacityLimit;
	public int CommonChest;
	public int RareChest;
	public int EpicChest;
	public int SilverChest;
	public int GoldChest;
	public int FreeChest;
	public int TreasureChest;
	public string UnlockAnime;
	public string VictoryGold;
	public string EnterSceneMusic;
	public int CommonPurchaseLimit;
	public int RarePurchaseLimit;
	public int EpicPurchaseLimit;

    #region  Add Reset Function

    public TD_CompetitiveLevelData() 
    { 
    }
    /// <summary>
    /// Field-by-field copy of all twenty-five fields; every field is an int, bool or string, so
    /// editing the copy's fields never affects the source.
    /// </summary>
    public TD_CompetitiveLevelData Clone()
    {
        TD_CompetitiveLevelData newTD_AchievementData = new TD_CompetitiveLevelData();

        newTD_AchievementData.ShowPosition = this.ShowPosition;
        newTD_AchievementData.Level = this.Level ;
        newTD_AchievementData.Name = this.Name ;
        newTD_AchievementData.TrophyLimit = this.TrophyLimit ;
        newTD_AchievementData.UnlockScene = this.UnlockScene ;
        newTD_AchievementData.UnlockIcon = this.UnlockIcon ;
        newTD_AchievementData.UnlockCard = this.UnlockCard ;
        newTD_AchievementData.RequireCommonDonation = this.RequireCommonDonation ;
        newTD_AchievementData.RequireRareDonation = this.RequireRareDonation ;
        newTD_AchievementData.CommonDonation = this.CommonDonation ;
        newTD_AchievementData.RareDonation = this.RareDonation ;
        newTD_AchievementData.DailyDonationCapacityLimit = this.DailyDonationCapacityLimit ;
        newTD_AchievementData.CommonChest = this.CommonChest ;
        newTD_AchievementData.RareChest = this.RareChest ;
        newTD_AchievementData.EpicChest = this.EpicChest ;
        newTD_AchievementData.SilverChest = this.SilverChest ;
        newTD_AchievementData.GoldChest = this.GoldChest ;
        newTD_AchievementData.FreeChest = this.FreeChest ;
        newTD_AchievementData.TreasureChest = this.TreasureChest ;
        newTD_AchievementData.UnlockAnime = this.UnlockAnime ;
        newTD_AchievementData.VictoryGold = this.VictoryGold ;
        newTD_AchievementData.EnterSceneMusic = this.EnterSceneMusic ;
        newTD_AchievementData.CommonPurchaseLimit = this.CommonPurchaseLimit ;
        newTD_AchievementData.RarePurchaseLimit = this.RarePurchaseLimit ;
        newTD_AchievementData.EpicPurchaseLimit = this.EpicPurchaseLimit ;

    	return newTD_AchievementData;
    }
	
	#endregion
	
}

public class TD_CompetitiveLevelDataManage : DataManageBase
{
	private static TD_CompetitiveLevelDataManage instance;
	
	/// <summary>
	/// Filled from the serialized prefab data; Show indexes it by each row's Level.
	/// </summary>
	public List<TD_CompetitiveLevelData> TD_CompetitiveLevelDataList = new List<TD_CompetitiveLevelData>();
	/// <summary>
	/// Static and keyed by Level, not by list position.
	/// </summary>
	private static Dictionary<int, TD_CompetitiveLevelData> TD_CompetitiveLevelDatasDictionary = new Dictionary<int, TD_CompetitiveLevelData>();
	
	public int Count = 0;

	public static TD_CompetitiveLevelDataManage Instance
	{
		get 
		{
			if(instance == null)
			{ 
				// The hard-coded path equals DataConfig.Path plus the type name plus "Prefab", the
				// same form the other managers build at runtime.
				GameTools.LoadPrefab<TD_CompetitiveLevelDataManage>( "Prefab/DataManage/TD_CompetitiveLevelDataManagePrefab", "TD_CompetitiveLevelDataManagePrefab", ref instance);
                Show();
			}
			return instance;
		}
	}

    public List<TD_CompetitiveLevelData> List
    {
        get { return TD_CompetitiveLevelDataList; }
        set { TD_CompetitiveLevelDataList = value; }
    }

	/// <summary>
	/// The id argument is matched against Level values.
	/// </summary>
	public TD_CompetitiveLevelData GetTD_CompetitiveLevelData(int id)
	{
        if(TD_CompetitiveLevelDatasDictionary.ContainsKey(id))
        {
            return TD_CompetitiveLevelDatasDictionary[id];
        }
        // Logged through GameLog.Log with the Error type rather than LogError, then null is
        // returned for the caller to check.
        GameLog.Log(GameLog.GameLogType.Error, "TD_CompetitiveLevelDataManage::GetTD_CompetitiveLevelData() data not exist id=" + id);
        return null;
	}

	private static void Show()
	{
		// Runs only while the index is empty, so repeated calls do not re-add rows.
		if(TD_CompetitiveLevelDatasDictionary.Count <= 0)
		{
			foreach (TD_CompetitiveLevelData data in instance.TD_CompetitiveLevelDataList)
			{
				// Dictionary.Add throws on a repeated Level. The exception escapes the Instance
				// getter after instance is already set, so later accesses skip Show and keep a
				// partial index.
				TD_CompetitiveLevelDatasDictionary.Add(data.Level,data);
			}
		}
	}
}
