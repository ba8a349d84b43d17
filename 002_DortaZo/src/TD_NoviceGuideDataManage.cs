/*
 * Stores novice guide step rows on a prefab-loaded TD_NoviceGuideDataManage and hands them out by
 * Id. The first read of Instance loads the prefab. Show then builds a static Id-to-row dictionary
 * from TD_NoviceGuideDataList, and GetTD_NoviceGuideData consults only that dictionary. Positions,
 * triggers, events and start and end conditions are kept as raw strings, and nothing in this file
 * parses them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_NoviceGuideData
{
  /// <summary>
  /// Hidden from the inspector but still a public field, and Clone copies it like the rest.
  /// </summary>
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int Id = 0;
  
  public string Note = null;
  
  public string TriggerType = null;
  
  public string TriggerDetail = null;
  
  public int GroupId = 0;
  
  public int Key = 0;
  
  public bool Lock = false;
  
  public bool BattlePause = false;
  
  public string IconDown = null;
  
  public string IconUp = null;
  
  public string IconShade = null;
  
  public string Dialog = null;
  
  public string DialogBk = null;
  
  public string DialogPos = null;
  
  public string ResponsePos = null;
  
  public int ResponseRadius = 0;
  
  public bool Black = false;
  
  public string AnimeName = null;
  
  public string AnimePos = null;
  
  public int EventType = 0;
  
  public string ResponseEvent = null;
  
  /// <summary>
  /// A float, while the other numeric fields of this row are ints.
  /// </summary>
  public float DelayTime = 0;
  
  public string StartNoviceGuideCondition = null;
  
  public string EndNoviceGuideCondition = null;
  
  public TD_NoviceGuideData(){}
  
  /// <summary>
  /// Copies all 25 fields into a new object; every string field keeps the same reference.
  /// </summary>
  public TD_NoviceGuideData Clone()
  {
    TD_NoviceGuideData mTD_NoviceGuideData = new TD_NoviceGuideData();
    mTD_NoviceGuideData.ShowPosition = this.ShowPosition;
    mTD_NoviceGuideData.Id = this.Id;
    mTD_NoviceGuideData.Note = this.Note;
    mTD_NoviceGuideData.TriggerType = this.TriggerType;
    mTD_NoviceGuideData.TriggerDetail = this.TriggerDetail;
    mTD_NoviceGuideData.GroupId = this.GroupId;
    mTD_NoviceGuideData.Key = this.Key;
    mTD_NoviceGuideData.Lock = this.Lock;
    mTD_NoviceGuideData.BattlePause = this.BattlePause;
    mTD_NoviceGuideData.IconDown = this.IconDown;
    mTD_NoviceGuideData.IconUp = this.IconUp;
    mTD_NoviceGuideData.IconShade = this.IconShade;
    mTD_NoviceGuideData.Dialog = this.Dialog;
    mTD_NoviceGuideData.DialogBk = this.DialogBk;
    mTD_NoviceGuideData.DialogPos = this.DialogPos;
    mTD_NoviceGuideData.ResponsePos = this.ResponsePos;
    mTD_NoviceGuideData.ResponseRadius = this.ResponseRadius;
    mTD_NoviceGuideData.Black = this.Black;
    mTD_NoviceGuideData.AnimeName = this.AnimeName;
    mTD_NoviceGuideData.AnimePos = this.AnimePos;
    mTD_NoviceGuideData.EventType = this.EventType;
    mTD_NoviceGuideData.ResponseEvent = this.ResponseEvent;
    mTD_NoviceGuideData.DelayTime = this.DelayTime;
    mTD_NoviceGuideData.StartNoviceGuideCondition = this.StartNoviceGuideCondition;
    mTD_NoviceGuideData.EndNoviceGuideCondition = this.EndNoviceGuideCondition;
    return mTD_NoviceGuideData;
  }
}

public class TD_NoviceGuideDataManage : DataManageBase
{
  private static TD_NoviceGuideDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_NoviceGuideData> TD_NoviceGuideDataList = new List<TD_NoviceGuideData>();
  
  private static Dictionary<int ,TD_NoviceGuideData> TD_NoviceGuideDatasDictionary = new Dictionary<int, TD_NoviceGuideData>();
  
  public static TD_NoviceGuideDataManage Instance
  {
    get
    {
      // The resource path and the object name are both derived from the class name, e.g.
      // "Prefab/DataManage/TD_NoviceGuideDataManagePrefab".
      string mName =  typeof(TD_NoviceGuideDataManage).Name+ "Prefab";
      if (instance == null)
      {
        GameTools.LoadPrefab<TD_NoviceGuideDataManage>("Prefab/DataManage/" + mName, mName, ref instance,true);

        // Indexing must follow the load because Show reads the static instance.
        Show();
      }

      return instance;
    }
  }

  public List<TD_NoviceGuideData> List
  {
    get
    {
      return TD_NoviceGuideDataList;
    }
    set
    {
      TD_NoviceGuideDataList = value;
    }
  }
  
  public TD_NoviceGuideData GetTD_NoviceGuideData(int id)
  {
    if (TD_NoviceGuideDatasDictionary.ContainsKey(id))
    {
      return TD_NoviceGuideDatasDictionary[id];
    }
    // A missing Id is logged through GameLog.Log and null is returned.
    GameLog.Log(GameLog.GameLogType.Exception,"TD_NoviceGuideDataManage::GetTD_NoviceGuideData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    // Fills only an empty dictionary; since the dictionary is static, a repeated call adds nothing
    // and the map keeps the rows from the first load.
    if (TD_NoviceGuideDatasDictionary.Count <= 0)
    {
      foreach (var pTD_NoviceGuideData in instance.TD_NoviceGuideDataList)
      {
        // A duplicate Id in the list makes Add throw.
        TD_NoviceGuideDatasDictionary.Add(pTD_NoviceGuideData.Id, pTD_NoviceGuideData);
      }
    }
  }
}
