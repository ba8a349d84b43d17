/*
 * Defines a serializable event row and a manager for those rows. The manager loads them from a
 * prefab on first access to Instance and indexes them by Id in a static dictionary. Missing ids
 * are logged and return null.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


[Serializable]
public class TD_EventsData
{
	[HideInInspector]
	public bool ShowPosition = false;
	
	public int Id;
	public string EventName;
	public int EventLevel;
	public string EventIcon;
	public string EventDes;
	public int FightObjId;
	public int EventType;
	public EventObjCastTypeName EventObjCastType;
	public string EventEffect;

    #region  Add Reset Function

    public TD_EventsData() 
    { 
    }
    /// <summary>
    /// Copies all ten fields; the enum and strings are value-like, so the clone is independent of
    /// the source.
    /// </summary>
    public TD_EventsData Clone()
    {
        TD_EventsData newTD_AchievementData = new TD_EventsData();

        newTD_AchievementData.ShowPosition = this.ShowPosition;
        newTD_AchievementData.Id = this.Id ;
        newTD_AchievementData.EventName = this.EventName ;
        newTD_AchievementData.EventLevel = this.EventLevel ;
        newTD_AchievementData.EventIcon = this.EventIcon ;
        newTD_AchievementData.EventDes = this.EventDes ;
        newTD_AchievementData.FightObjId = this.FightObjId ;
        newTD_AchievementData.EventType = this.EventType ;
        newTD_AchievementData.EventObjCastType = this.EventObjCastType ;
        newTD_AchievementData.EventEffect = this.EventEffect ;

    	return newTD_AchievementData;
    }
	
	#endregion
	
}

public class TD_EventsDataManage : DataManageBase
{
	private static TD_EventsDataManage instance;
	
	public List<TD_EventsData> TD_EventsDataList = new List<TD_EventsData>();
	/// <summary>
	/// Static index keyed by Id, filled once by Show after the prefab loads.
	/// </summary>
	private static Dictionary<int, TD_EventsData> TD_EventsDatasDictionary = new Dictionary<int, TD_EventsData>();
	
	public int Count = 0;

	public static TD_EventsDataManage Instance
	{
		get 
		{
			if(instance == null)
			{ 
				string objName = typeof(TD_EventsDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_EventsDataManage>(DataConfig.Path + objName, objName, ref instance);
                // Must follow LoadPrefab, since Show reads instance's list.
                Show();
			}
			return instance;
		}
	}

    public List<TD_EventsData> List
    {
        get { return TD_EventsDataList; }
        set { TD_EventsDataList = value; }
    }

	public TD_EventsData GetTD_EventsData(int id)
	{
        if(TD_EventsDatasDictionary.ContainsKey(id))
        {
            return TD_EventsDatasDictionary[id];
        }
        // Callers get null for an unknown id and must check for it.
        GameLog.LogError(GameLog.GameLogType.Error, "TD_EventsDataManage::GetTD_EventsData() data not exist id=" + id);
        return null;
	}

	private static void Show()
	{
		if(TD_EventsDatasDictionary.Count <= 0)
		{
			foreach (TD_EventsData data in instance.TD_EventsDataList)
			{
				// Add throws on a duplicate Id, leaving the index partly filled; because instance
				// is already set, Show is not tried again.
				TD_EventsDatasDictionary.Add(data.Id,data);
			}
		}
	}
}
