/*
 * Holds model table rows (TD_ModelData) on a prefab-loaded TD_ModelDataManage and serves them by
 * integer ID. The first read of Instance loads the prefab into the static instance, then calls
 * Show, which copies every list row into a static dictionary keyed by ID. GetTD_ModelData reads
 * only that dictionary. The dictionary is filled only while it is empty, so later changes to
 * TD_ModelDataList, including through the List setter, do not reach lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_ModelData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int ID = 0;
  
  public UnitTypeName UnitType = UnitTypeName.Default;
  
  public string PrefabName = null;
  
  public float ModelRadius = 0;
  
  public float SightRadius = 0;
  
  public string Icon = null;
  
  public int HPBarID = 0;
  
  public string MoveEffect = null;
  
  public string DieEffect = null;
  
  public string ShieldDissolveEffect = null;
  
  public LevelBarIDName LevelBarID = LevelBarIDName.Default;
  
  public string ActiveEffect = null;
  
  public string UnActiveEffect = null;
  
  public TD_ModelData(){}
  
  /// <summary>
  /// Copies each field into a new object; the string fields share the same string objects.
  /// </summary>
  public TD_ModelData Clone()
  {
    TD_ModelData mTD_ModelData = new TD_ModelData();
    mTD_ModelData.ShowPosition = this.ShowPosition;
    mTD_ModelData.ID = this.ID;
    mTD_ModelData.UnitType = this.UnitType;
    mTD_ModelData.PrefabName = this.PrefabName;
    mTD_ModelData.ModelRadius = this.ModelRadius;
    mTD_ModelData.SightRadius = this.SightRadius;
    mTD_ModelData.Icon = this.Icon;
    mTD_ModelData.HPBarID = this.HPBarID;
    mTD_ModelData.MoveEffect = this.MoveEffect;
    mTD_ModelData.DieEffect = this.DieEffect;
    mTD_ModelData.ShieldDissolveEffect = this.ShieldDissolveEffect;
    mTD_ModelData.LevelBarID = this.LevelBarID;
    mTD_ModelData.ActiveEffect = this.ActiveEffect;
    mTD_ModelData.UnActiveEffect = this.UnActiveEffect;
    return mTD_ModelData;
  }
}

public class TD_ModelDataManage : DataManageBase
{
  private static TD_ModelDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_ModelData> TD_ModelDataList = new List<TD_ModelData>();
  
  /// <summary>
  /// Static, so it outlives any single instance; keys are row IDs, and two rows with the same ID
  /// make Dictionary.Add throw while it is being filled.
  /// </summary>
  private static Dictionary<int ,TD_ModelData> TD_ModelDatasDictionary = new Dictionary<int, TD_ModelData>();
  
  public static TD_ModelDataManage Instance
  {
    get
    {
      string mName =  typeof(TD_ModelDataManage).Name+ "Prefab";
      if (instance == null)
      {
        // Show reads instance, so it has to run after this load call.
        GameTools.LoadPrefab<TD_ModelDataManage>("Prefab/DataManage/" + mName, mName, ref instance,true);

        Show();
      }

      return instance;
    }
  }

  public List<TD_ModelData> List
  {
    get
    {
      return TD_ModelDataList;
    }
    set
    {
      TD_ModelDataList = value;
    }
  }
  
  public TD_ModelData GetTD_ModelData(int id)
  {
    if (TD_ModelDatasDictionary.ContainsKey(id))
    {
      return TD_ModelDatasDictionary[id];
    }
    // A missing ID is logged as an error and yields null, so callers must check the result.
    GameLog.LogError(GameLog.GameLogType.Exception,"TD_ModelDataManage::GetTD_ModelData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    if (TD_ModelDatasDictionary.Count <= 0)
    {
      foreach (var pTD_ModelData in instance.TD_ModelDataList)
      {
        TD_ModelDatasDictionary.Add(pTD_ModelData.ID, pTD_ModelData);
      }
    }
  }
}
