/*
 * Holds novice trigger rows, each naming a trigger type and a list of guide group ids, and serves
 * them by Id from a prefab-loaded TD_NoviceTriggerDataManage. The first Instance read loads the
 * prefab. Show then indexes the list into a static dictionary used by GetTD_NoviceTriggerData.
 * Unlike the plain field copies, Clone gives the copy its own GuideGroupID array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_NoviceTriggerData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int Id = 0;
  
  public string Note = null;
  
  public NoviceTriggerTypeName NoviceTriggerType = NoviceTriggerTypeName.Default;
  
  public string TriggerDetail = null;
  
  /// <summary>
  /// A separate count that Clone copies as it is; nothing here ties it to GuideGroupID.Length.
  /// </summary>
  public int GuideGroupIDNum = 0;
  
  public int[] GuideGroupID = null;
  
  public TD_NoviceTriggerData(){}
  
  public TD_NoviceTriggerData Clone()
  {
    TD_NoviceTriggerData mTD_NoviceTriggerData = new TD_NoviceTriggerData();
    mTD_NoviceTriggerData.ShowPosition = this.ShowPosition;
    mTD_NoviceTriggerData.Id = this.Id;
    mTD_NoviceTriggerData.Note = this.Note;
    mTD_NoviceTriggerData.NoviceTriggerType = this.NoviceTriggerType;
    mTD_NoviceTriggerData.TriggerDetail = this.TriggerDetail;
    mTD_NoviceTriggerData.GuideGroupIDNum = this.GuideGroupIDNum;
    // A null or empty source array leaves the copy's GuideGroupID null, so an empty array does not
    // come through cloning as an empty array.
    if (this.GuideGroupID != null)
    {
      int mCount = this.GuideGroupID.Length;
      if (mCount>0)
      {
        mTD_NoviceTriggerData.GuideGroupID = new int[mCount];
        // Copies back to front into the new array; e.g. ids {5, 7} are written at index 1 then
        // index 0, giving {5, 7}.
        for(int i=mCount-1;i>=0;i--)
        {
          mTD_NoviceTriggerData.GuideGroupID[i] = this.GuideGroupID[i];
        }
      }
    }
    return mTD_NoviceTriggerData;
  }
}

public class TD_NoviceTriggerDataManage : DataManageBase
{
  private static TD_NoviceTriggerDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_NoviceTriggerData> TD_NoviceTriggerDataList = new List<TD_NoviceTriggerData>();
  
  private static Dictionary<int ,TD_NoviceTriggerData> TD_NoviceTriggerDatasDictionary = new Dictionary<int, TD_NoviceTriggerData>();
  
  public static TD_NoviceTriggerDataManage Instance
  {
    get
    {
      string mName =  typeof(TD_NoviceTriggerDataManage).Name+ "Prefab";
      if (instance == null)
      {
        GameTools.LoadPrefab<TD_NoviceTriggerDataManage>("Prefab/DataManage/" + mName, mName, ref instance,true);

        Show();
      }

      return instance;
    }
  }

  public List<TD_NoviceTriggerData> List
  {
    get
    {
      return TD_NoviceTriggerDataList;
    }
    set
    {
      TD_NoviceTriggerDataList = value;
    }
  }
  
  public TD_NoviceTriggerData GetTD_NoviceTriggerData(int id)
  {
    if (TD_NoviceTriggerDatasDictionary.ContainsKey(id))
    {
      return TD_NoviceTriggerDatasDictionary[id];
    }
    // An unknown Id is logged and null is returned.
    GameLog.Log(GameLog.GameLogType.Exception,"TD_NoviceTriggerDataManage::GetTD_NoviceTriggerData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    if (TD_NoviceTriggerDatasDictionary.Count <= 0)
    {
      foreach (var pTD_NoviceTriggerData in instance.TD_NoviceTriggerDataList)
      {
        TD_NoviceTriggerDatasDictionary.Add(pTD_NoviceTriggerData.Id, pTD_NoviceTriggerData);
      }
    }
  }
}
