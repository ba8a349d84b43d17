/*
 * Defines a serializable NPC fight setup row whose hero, card and position strings are parsed on
 * first read into cached lists. The manager loads rows from a prefab on first access to Instance
 * and indexes them by id in a static dictionary. It also groups rows by Level in a lazily built
 * instance map.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


[Serializable]
public class TD_FightObjectNPCData
{
	[HideInInspector]
	public bool ShowPosition = false;
	
	public int id;
	public int Level;
	public string HeroIds;	
	/// <summary>
	/// Colon-separated card ids, parsed by Cards.
	/// </summary>
	public string CardAry;
	/// <summary>
	/// Semicolon-separated points, each written as x:y:z, parsed by PosInfo.
	/// </summary>
	public string Position;

    #region  Add Reset Function

    public TD_FightObjectNPCData() 
    { 
    }
    /// <summary>
    /// Copies only the serialized fields; the cached parse lists are not copied, so the clone
    /// parses its own strings on first read.
    /// </summary>
    public TD_FightObjectNPCData Clone()
    {
        TD_FightObjectNPCData newTD_AchievementData = new TD_FightObjectNPCData();

        newTD_AchievementData.ShowPosition = this.ShowPosition;
        newTD_AchievementData.id = this.id ;
        newTD_AchievementData.Level = this.Level ;
        newTD_AchievementData.HeroIds = this.HeroIds ;
        newTD_AchievementData.CardAry = this.CardAry ;
        newTD_AchievementData.Position = this.Position ;

    	return newTD_AchievementData;
    }
	
	#endregion

    private List<int> _heroIDList;
    public List<int> HeroIDList
    {
        get
        {
            if (_heroIDList == null)
            {
                _heroIDList = new List<int>();
                try
                {
                    // Ids are colon-separated, e.g. "12:15:3" → [12, 15, 3]. A null or non-numeric
                    // entry throws; the error is logged and rethrown, and the partly filled list
                    // stays cached.
                    var ary = HeroIds.Split(':');
                    for (int i = 0, imax = ary.Length; i < imax; i++)
                    {
                        var heroID = int.Parse(ary[i]);
                        _heroIDList.Add(heroID);
                    }
                }
                catch (Exception e)
                {
                    GameLog.LogError(GameLog.GameLogType.Error, e.ToString());
                    throw;
                }
            }
            return _heroIDList;
        }
    }

    private List<int> _cards;
    public List<int> Cards
    {
        get
        {
            if (_cards == null)
            {
                _cards = new List<int>();
                try
                {
                    // Same colon-separated format and failure behaviour as HeroIDList.
                    var ary = CardAry.Split(':');
                    for (int i = 0, imax = ary.Length; i < imax; i++)
                    {
                        var cardID = int.Parse(ary[i]);
                        _cards.Add(cardID);
                    }
                }
                catch (Exception e)
                {
                    GameLog.LogError(GameLog.GameLogType.Error, e.ToString());
                    throw;
                }
            }
            return _cards;
        }
    }

    private List<Vector3> _posInfo;
    public List<Vector3> PosInfo
    {
        get
        {
            if(null == _posInfo)
            {
                _posInfo = new List<Vector3>();
                try
                {
                    // For example "1:0:2.5;;3:0:1" gives (1,0,2.5) and (3,0,1): the empty middle
                    // entry is skipped because it has fewer than three parts.
                    var ary = Position.Split(';');

                    for (int i = 0, imax = ary.Length; i < imax; i++)
                    {
                        var posSplit = ary[i].Split(':');
                        if (posSplit.Length < 3)
                        {
                            continue;
                           
                        }
                        var pos = new float[3];
                        // Only the first three parts are read, so any extra parts in an entry are
                        // ignored.
                        for (int j = 0; j < 3; j++)
                        {
                            // The invariant culture keeps "." as the decimal separator regardless
                            // of device locale.
                            pos[j] = float.Parse(posSplit[j], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        _posInfo.Add(new Vector3(pos[0], pos[1], pos[2]));
                    }
                }
                catch (Exception e)
                {
                    GameLog.LogError(GameLog.GameLogType.Error, e.ToString());
                    throw;
                }
            }

            return _posInfo;
        }
    }
}

public class TD_FightObjectNPCDataManage : DataManageBase
{
	private static TD_FightObjectNPCDataManage instance;
	
	public List<TD_FightObjectNPCData> TD_FightObjectNPCDataList = new List<TD_FightObjectNPCData>();
	private static Dictionary<int, TD_FightObjectNPCData> TD_FightObjectNPCDatasDictionary = new Dictionary<int, TD_FightObjectNPCData>();

    /// <summary>
    /// Instance-level map from Level to every row at that level, in list order; it is built once
    /// from the current list and is not rebuilt if List is replaced later.
    /// </summary>
    private Dictionary<int, List<TD_FightObjectNPCData>> _td_FightObjectNPCDatasMap;
    public Dictionary<int, List<TD_FightObjectNPCData>> TD_FightObjectNPCDatasMap
    {
        get
        {
            if (null == _td_FightObjectNPCDatasMap)
            {
                _td_FightObjectNPCDatasMap = new Dictionary<int, List<TD_FightObjectNPCData>>();
                for (int i = 0, imax = TD_FightObjectNPCDataList.Count; i < imax; i++)
                {
                    var data = TD_FightObjectNPCDataList[i];
                    // Rows sharing a Level are appended to the existing bucket rather than
                    // rejected.
                    if (_td_FightObjectNPCDatasMap.ContainsKey(data.Level))
                    {
                        _td_FightObjectNPCDatasMap[data.Level].Add(data);
                    }
                    else
                    {
                        _td_FightObjectNPCDatasMap.Add(data.Level, new List<TD_FightObjectNPCData>() { data });
                    }
                }
            }
            return _td_FightObjectNPCDatasMap;
        }
    }
	public int Count = 0;

	public static TD_FightObjectNPCDataManage Instance
	{
		get 
		{
			if(instance == null)
			{ 
				string objName = typeof(TD_FightObjectNPCDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_FightObjectNPCDataManage>(DataConfig.Path + objName, objName, ref instance);
                Show();
			}
			return instance;
		}
	}

    public List<TD_FightObjectNPCData> List
    {
        get { return TD_FightObjectNPCDataList; }
        set { TD_FightObjectNPCDataList = value; }
    }

	/// <summary>
	/// Matches against the lowercase id field; an unknown id logs and returns null.
	/// </summary>
	public TD_FightObjectNPCData GetTD_FightObjectNPCData(int id)
	{
        if(TD_FightObjectNPCDatasDictionary.ContainsKey(id))
        {
            return TD_FightObjectNPCDatasDictionary[id];
        }
        GameLog.Log(GameLog.GameLogType.Error, "TD_FightObjectNPCDataManage::GetTD_FightObjectNPCData() data not exist id=" + id);
        return null;
	}

	private static void Show()
	{
		if(TD_FightObjectNPCDatasDictionary.Count <= 0)
		{
			foreach (TD_FightObjectNPCData data in instance.TD_FightObjectNPCDataList)
			{
				// Add throws on a duplicate id, which escapes Instance after instance is set and
				// leaves the index partial.
				TD_FightObjectNPCDatasDictionary.Add(data.id,data);
			}
		}
	}
}
