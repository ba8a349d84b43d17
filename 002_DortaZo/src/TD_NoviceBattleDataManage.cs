/*
 * Keeps novice battle setup rows on a prefab-loaded TD_NoviceBattleDataManage and looks them up by
 * Id. The first Instance read loads the prefab by a fixed path and name. Show then indexes every
 * row of TD_NoviceBattleDataList into a static dictionary, and GetTD_NoviceBattleData answers only
 * from that dictionary. Because indexing happens only while the dictionary is empty, it reflects
 * the list as it was at first load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_NoviceBattleData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int Id = 0;
  
  /// <summary>
  /// These three bool flags default to true, unlike the other bool fields in these tables, so a new
  /// or unset row starts with them on.
  /// </summary>
  public bool BattleTime = true;
  
  public bool DieonceTime = true;
  
  public bool DoubleTime = true;
  
  public AIFightTimeName AIFightTime = AIFightTimeName.Default;
  
  public int HeroId = 0;
  
  public string HeroName = null;
  
  public int AILevel = 0;
  
  public int MainTowerId = 0;
  
  public int GuildTowerId = 0;
  
  public int CardAry = 0;
  
  public int ChestId = 0;
  
  public int ArenaLv = 0;
  
  public TD_NoviceBattleData(){}
  
  /// <summary>
  /// Copies every field into a new instance; the value fields are duplicated and HeroName shares
  /// the same string.
  /// </summary>
  public TD_NoviceBattleData Clone()
  {
    TD_NoviceBattleData mTD_NoviceBattleData = new TD_NoviceBattleData();
    mTD_NoviceBattleData.ShowPosition = this.ShowPosition;
    mTD_NoviceBattleData.Id = this.Id;
    mTD_NoviceBattleData.BattleTime = this.BattleTime;
    mTD_NoviceBattleData.DieonceTime = this.DieonceTime;
    mTD_NoviceBattleData.DoubleTime = this.DoubleTime;
    mTD_NoviceBattleData.AIFightTime = this.AIFightTime;
    mTD_NoviceBattleData.HeroId = this.HeroId;
    mTD_NoviceBattleData.HeroName = this.HeroName;
    mTD_NoviceBattleData.AILevel = this.AILevel;
    mTD_NoviceBattleData.MainTowerId = this.MainTowerId;
    mTD_NoviceBattleData.GuildTowerId = this.GuildTowerId;
    mTD_NoviceBattleData.CardAry = this.CardAry;
    mTD_NoviceBattleData.ChestId = this.ChestId;
    mTD_NoviceBattleData.ArenaLv = this.ArenaLv;
    return mTD_NoviceBattleData;
  }
}

public class TD_NoviceBattleDataManage : DataManageBase
{
  private static TD_NoviceBattleDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_NoviceBattleData> TD_NoviceBattleDataList = new List<TD_NoviceBattleData>();
  
  private static Dictionary<int ,TD_NoviceBattleData> TD_NoviceBattleDatasDictionary = new Dictionary<int, TD_NoviceBattleData>();
  
  public static TD_NoviceBattleDataManage Instance
  {
    get
    {
      if (instance == null)
      {
        // The literal path and name follow the same pattern the other managers build from
        // typeof(...).Name plus "Prefab".
        GameTools.LoadPrefab<TD_NoviceBattleDataManage>("Prefab/DataManage/TD_NoviceBattleDataManagePrefab", "TD_NoviceBattleDataManagePrefab", ref instance,true);

        Show();
      }

      return instance;
    }
  }

  public List<TD_NoviceBattleData> List
  {
    get
    {
      return TD_NoviceBattleDataList;
    }
    set
    {
      TD_NoviceBattleDataList = value;
    }
  }
  
  public TD_NoviceBattleData GetTD_NoviceBattleData(int id)
  {
    if (TD_NoviceBattleDatasDictionary.ContainsKey(id))
    {
      return TD_NoviceBattleDatasDictionary[id];
    }
    // A missing Id is logged and null is returned, so callers must handle null.
    GameLog.Log(GameLog.GameLogType.Exception,"TD_NoviceBattleDataManage::GetTD_NoviceBattleData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    if (TD_NoviceBattleDatasDictionary.Count <= 0)
    {
      foreach (var pTD_NoviceBattleData in instance.TD_NoviceBattleDataList)
      {
        // Keys come from the Id field; a duplicate Id makes Add throw and stops indexing partway
        // through.
        TD_NoviceBattleDatasDictionary.Add(pTD_NoviceBattleData.Id, pTD_NoviceBattleData);
      }
    }
  }
}
