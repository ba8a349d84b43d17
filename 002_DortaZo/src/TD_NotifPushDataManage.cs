/*
 * Notification push rows follow the same load-then-index scheme as the model table. The first
 * Instance read loads the TD_NotifPushDataManage prefab, and Show copies its list into a static
 * dictionary keyed by ID, which GetTD_NotifPushData reads. Rows are indexed only while the
 * dictionary is empty, so edits to the list after the first load are not seen by lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_NotifPushData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int ID = 0;
  
  public int Type = 0;
  
  public int Enable = 0;
  
  public string TitleID = null;
  
  public string TextID = null;
  
  public string Timer = null;
  
  public int RepeatCD = 0;
  
  public string Notes = null;
  
  public TD_NotifPushData(){}
  
  /// <summary>
  /// Copies all nine fields into a new object.
  /// </summary>
  public TD_NotifPushData Clone()
  {
    TD_NotifPushData mTD_NotifPushData = new TD_NotifPushData();
    mTD_NotifPushData.ShowPosition = this.ShowPosition;
    mTD_NotifPushData.ID = this.ID;
    mTD_NotifPushData.Type = this.Type;
    mTD_NotifPushData.Enable = this.Enable;
    mTD_NotifPushData.TitleID = this.TitleID;
    mTD_NotifPushData.TextID = this.TextID;
    mTD_NotifPushData.Timer = this.Timer;
    mTD_NotifPushData.RepeatCD = this.RepeatCD;
    mTD_NotifPushData.Notes = this.Notes;
    return mTD_NotifPushData;
  }
}

public class TD_NotifPushDataManage : DataManageBase
{
  private static TD_NotifPushDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_NotifPushData> TD_NotifPushDataList = new List<TD_NotifPushData>();
  
  private static Dictionary<int ,TD_NotifPushData> TD_NotifPushDatasDictionary = new Dictionary<int, TD_NotifPushData>();
  
  public static TD_NotifPushDataManage Instance
  {
    get
    {
      string mName =  typeof(TD_NotifPushDataManage).Name+ "Prefab";
      if (instance == null)
      {
        GameTools.LoadPrefab<TD_NotifPushDataManage>("Prefab/DataManage/" + mName, mName, ref instance,true);

        Show();
      }

      return instance;
    }
  }

  public List<TD_NotifPushData> List
  {
    get
    {
      return TD_NotifPushDataList;
    }
    set
    {
      TD_NotifPushDataList = value;
    }
  }
  
  public TD_NotifPushData GetTD_NotifPushData(int id)
  {
    if (TD_NotifPushDatasDictionary.ContainsKey(id))
    {
      return TD_NotifPushDatasDictionary[id];
    }
    // Unlike the model table, a miss goes through GameLog.Log rather than LogError; it still
    // returns null.
    GameLog.Log(GameLog.GameLogType.Exception,"TD_NotifPushDataManage::GetTD_NotifPushData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    // The empty check keeps a second call from re-adding keys, which Dictionary.Add would reject
    // with an exception.
    if (TD_NotifPushDatasDictionary.Count <= 0)
    {
      foreach (var pTD_NotifPushData in instance.TD_NotifPushDataList)
      {
        TD_NotifPushDatasDictionary.Add(pTD_NotifPushData.ID, pTD_NotifPushData);
      }
    }
  }
}
