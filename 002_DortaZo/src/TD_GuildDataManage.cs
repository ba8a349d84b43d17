/*
 * Defines a serializable guild member row and a manager for those rows. The manager loads them
 * from a prefab on first access to Instance and indexes them by ID in a static dictionary. Unknown
 * ids are logged and return null.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


[Serializable]
public class TD_GuildData
{
	[HideInInspector]
	public bool ShowPosition = false;
	
	public int ID;
	public string MemberName;
	public int Power;
	public int MaxCount;
	public int CanInvite;
	public int CanAccept;
	public int CanSendMail;
	public int CanChangeSetting;
	public string CanPromote;
	public string CanDemote;
	public int CanKick;
	public int CanBeKicked;
	public int CanLeave;

    #region  Add Reset Function

    public TD_GuildData() 
    { 
    }
    /// <summary>
    /// Copies all fourteen fields; since they are ints, strings and a bool, the copy is independent
    /// of the source.
    /// </summary>
    public TD_GuildData Clone()
    {
        TD_GuildData newTD_AchievementData = new TD_GuildData();

        newTD_AchievementData.ShowPosition = this.ShowPosition;
        newTD_AchievementData.ID = this.ID ;
        newTD_AchievementData.MemberName = this.MemberName ;
        newTD_AchievementData.Power = this.Power ;
        newTD_AchievementData.MaxCount = this.MaxCount ;
        newTD_AchievementData.CanInvite = this.CanInvite ;
        newTD_AchievementData.CanAccept = this.CanAccept ;
        newTD_AchievementData.CanSendMail = this.CanSendMail ;
        newTD_AchievementData.CanChangeSetting = this.CanChangeSetting ;
        newTD_AchievementData.CanPromote = this.CanPromote ;
        newTD_AchievementData.CanDemote = this.CanDemote ;
        newTD_AchievementData.CanKick = this.CanKick ;
        newTD_AchievementData.CanBeKicked = this.CanBeKicked ;
        newTD_AchievementData.CanLeave = this.CanLeave ;

    	return newTD_AchievementData;
    }
	
	#endregion
	
}

public class TD_GuildDataManage : DataManageBase
{
	private static TD_GuildDataManage instance;
	
	public List<TD_GuildData> TD_GuildDataList = new List<TD_GuildData>();
	/// <summary>
	/// Static index keyed by ID, shared by every access and filled once by Show.
	/// </summary>
	private static Dictionary<int, TD_GuildData> TD_GuildDatasDictionary = new Dictionary<int, TD_GuildData>();
	
	public int Count = 0;

	/// <summary>
	/// The first access loads the prefab from DataConfig.Path plus the type name plus "Prefab",
	/// then builds the index.
	/// </summary>
	public static TD_GuildDataManage Instance
	{
		get 
		{
			if(instance == null)
			{ 
				string objName = typeof(TD_GuildDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_GuildDataManage>(DataConfig.Path + objName, objName, ref instance);
                Show();
			}
			return instance;
		}
	}

    public List<TD_GuildData> List
    {
        get { return TD_GuildDataList; }
        set { TD_GuildDataList = value; }
    }

	/// <summary>
	/// Logs through LogError on a miss and returns null, so callers must check the result.
	/// </summary>
	public TD_GuildData GetTD_GuildData(int id)
	{
        if(TD_GuildDatasDictionary.ContainsKey(id))
        {
            return TD_GuildDatasDictionary[id];
        }
        GameLog.LogError(GameLog.GameLogType.Error, "TD_GuildDataManage::GetTD_GuildData() data not exist id=" + id);
        return null;
	}

	private static void Show()
	{
		// Skips the rebuild once any row has been indexed.
		if(TD_GuildDatasDictionary.Count <= 0)
		{
			foreach (TD_GuildData data in instance.TD_GuildDataList)
			{
				// Add throws on a duplicate ID, leaving the index partial with no later retry.
				TD_GuildDatasDictionary.Add(data.ID,data);
			}
		}
	}
}
