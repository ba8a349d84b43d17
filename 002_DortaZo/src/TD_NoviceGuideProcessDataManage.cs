/*
 * Maps novice guide identifiers to a chest id and an arena level, keyed by a string NoviceId
 * rather than an int. The first Instance read loads the TD_NoviceGuideProcessDataManage prefab.
 * Show then copies the list into a static string-keyed dictionary, which
 * GetTD_NoviceGuideProcessData reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_NoviceGuideProcessData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public string NoviceId = null;
  
  public int ChestId = 0;
  
  public int ArenaLv = 0;
  
  public TD_NoviceGuideProcessData(){}
  
  /// <summary>
  /// Copies all four fields into a new object.
  /// </summary>
  public TD_NoviceGuideProcessData Clone()
  {
    TD_NoviceGuideProcessData mTD_NoviceGuideProcessData = new TD_NoviceGuideProcessData();
    mTD_NoviceGuideProcessData.ShowPosition = this.ShowPosition;
    mTD_NoviceGuideProcessData.NoviceId = this.NoviceId;
    mTD_NoviceGuideProcessData.ChestId = this.ChestId;
    mTD_NoviceGuideProcessData.ArenaLv = this.ArenaLv;
    return mTD_NoviceGuideProcessData;
  }
}

public class TD_NoviceGuideProcessDataManage : DataManageBase
{
  private static TD_NoviceGuideProcessDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_NoviceGuideProcessData> TD_NoviceGuideProcessDataList = new List<TD_NoviceGuideProcessData>();
  
  /// <summary>
  /// String keys compare by value; a null NoviceId in the list makes Add throw, as does a
  /// duplicate.
  /// </summary>
  private static Dictionary<string ,TD_NoviceGuideProcessData> TD_NoviceGuideProcessDatasDictionary = new Dictionary<string, TD_NoviceGuideProcessData>();
  
  public static TD_NoviceGuideProcessDataManage Instance
  {
    get
    {
      if (instance == null)
      {
        GameTools.LoadPrefab<TD_NoviceGuideProcessDataManage>("Prefab/DataManage/TD_NoviceGuideProcessDataManagePrefab", "TD_NoviceGuideProcessDataManagePrefab", ref instance,true);

        Show();
      }

      return instance;
    }
  }

  public List<TD_NoviceGuideProcessData> List
  {
    get
    {
      return TD_NoviceGuideProcessDataList;
    }
    set
    {
      TD_NoviceGuideProcessDataList = value;
    }
  }
  
  /// <summary>
  /// A null id makes ContainsKey throw before any log is written; an unknown id is logged and null
  /// is returned.
  /// </summary>
  public TD_NoviceGuideProcessData GetTD_NoviceGuideProcessData(string id)
  {
    if (TD_NoviceGuideProcessDatasDictionary.ContainsKey(id))
    {
      return TD_NoviceGuideProcessDatasDictionary[id];
    }
    GameLog.Log(GameLog.GameLogType.Exception,"TD_NoviceGuideProcessDataManage::GetTD_NoviceGuideProcessData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    // Filled only while empty, so the map reflects the list as it was at first load.
    if (TD_NoviceGuideProcessDatasDictionary.Count <= 0)
    {
      foreach (var pTD_NoviceGuideProcessData in instance.TD_NoviceGuideProcessDataList)
      {
        TD_NoviceGuideProcessDatasDictionary.Add(pTD_NoviceGuideProcessData.NoviceId, pTD_NoviceGuideProcessData);
      }
    }
  }
}
