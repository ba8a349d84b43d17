/*
 * Defines a serializable goods row and a manager for those rows. The manager loads them from a
 * prefab on first access to Instance and builds two static indexes: one by ID and one by a
 * composite key of type and item id. Both lookups log and return null on a miss.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


[Serializable]
public class TD_GoodsData
{
	[HideInInspector]
	public bool ShowPosition = false;
	
	public int ID;
	public int ItemID;
	public TypeName Type;

    #region  Add Reset Function

    public TD_GoodsData() 
    { 
    }
    public TD_GoodsData Clone()
    {
        TD_GoodsData newTD_AchievementData = new TD_GoodsData();

        newTD_AchievementData.ShowPosition = this.ShowPosition;
        newTD_AchievementData.ID = this.ID ;
        newTD_AchievementData.ItemID = this.ItemID ;
        newTD_AchievementData.Type = this.Type ;

    	return newTD_AchievementData;
    }
	
	#endregion
	
}

public class TD_GoodsDataManage : DataManageBase
{
	private static TD_GoodsDataManage instance;
	
	public List<TD_GoodsData> TD_GoodsDataList = new List<TD_GoodsData>();
	private static Dictionary<int, TD_GoodsData> TD_GoodsDatasDictionary = new Dictionary<int, TD_GoodsData>();
	
	/// <summary>
	/// Keys are the Type enum's string form, an underscore and ItemID; for a member named T and
	/// ItemID 5 the key is "T_5".
	/// </summary>
	private static Dictionary<string, TD_GoodsData> TypeGoodsDatasDictionary = new Dictionary<string, TD_GoodsData>();
	
	public int Count = 0;

	public static TD_GoodsDataManage Instance
	{
		get 
		{
			if(instance == null)
			{ 
				GameTools.LoadPrefab<TD_GoodsDataManage>( "Prefab/DataManage/TD_GoodsDataManagePrefab", "TD_GoodsDataManagePrefab", ref instance);
                Show();
			}
			return instance;
		}
	}

    public List<TD_GoodsData> List
    {
        get { return TD_GoodsDataList; }
        set { TD_GoodsDataList = value; }
    }

	public TD_GoodsData GetTD_GoodsData(int id)
	{
        if(TD_GoodsDatasDictionary.ContainsKey(id))
        {
            return TD_GoodsDatasDictionary[id];
        }
        GameLog.Log(GameLog.GameLogType.Error, "TD_GoodsDataManage::GetTD_GoodsData() data not exist id=" + id);
        return null;
	}
	
	/// <summary>
	/// The key must be built exactly as in Show, or lookups will miss rows that exist.
	/// </summary>
	public TD_GoodsData GetTD_GoodsData(TypeName type, int itemID)
	{
        string dataKey = type + "_" + itemID;
        if(TypeGoodsDatasDictionary.ContainsKey(dataKey))
        {
            return TypeGoodsDatasDictionary[dataKey];
        }
        GameLog.Log(GameLog.GameLogType.Error, "TD_GoodsDataManage::GetTD_GoodsData() data not exist type=" + type + " itemID=" + itemID);
        return null;
	}

	private static void Show()
	{
		// Both indexes are filled together, but only the ID index is checked for emptiness.
		if(TD_GoodsDatasDictionary.Count <= 0)
		{
			foreach (TD_GoodsData data in instance.TD_GoodsDataList)
			{
				TD_GoodsDatasDictionary.Add(data.ID,data);
				// A repeated type/item pair throws from Add just as a repeated ID does, aborting
				// the build partway.
				TypeGoodsDatasDictionary.Add(data.Type + "_" + data.ItemID,data);
			}
		}
	}
}
