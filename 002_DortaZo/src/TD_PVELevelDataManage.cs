/*
 * Keeps PVE level rows, with their dialogue, challenge, reward and scene fields, on a
 * prefab-loaded TD_PVELevelDataManage and looks them up by Id. The first Instance read loads the
 * prefab. Show then copies TD_PVELevelDataList into a static dictionary that GetTD_PVELevelData
 * reads. Cards and Rewards are raw strings, and nothing in this file splits or parses them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_PVELevelData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int Id = 0;
  
  public int Level = 0;
  
  public int HeroId = 0;
  
  public string Cards = null;
  
  public string Rewards = null;
  
  public string StartDialogue = null;
  
  public string VictoryDialogue = null;
  
  public string FailDialogue = null;
  
  public string DrawDialogue = null;
  
  public string PlayerDialogue = null;
  
  public string NPCDialogue = null;
  
  public string FirstChallenge = null;
  
  public string NextChallenge = null;
  
  public string OvertimeChallenge = null;
  
  public string WinChallenge = null;
  
  public string LoseChallenge = null;
  
  public string LoadingBackground = null;
  
  public string BattleScene = null;
  
  public TD_PVELevelData(){}
  
  /// <summary>
  /// Copies all 19 fields into a new instance; the string fields keep the same string objects.
  /// </summary>
  public TD_PVELevelData Clone()
  {
    TD_PVELevelData mTD_PVELevelData = new TD_PVELevelData();
    mTD_PVELevelData.ShowPosition = this.ShowPosition;
    mTD_PVELevelData.Id = this.Id;
    mTD_PVELevelData.Level = this.Level;
    mTD_PVELevelData.HeroId = this.HeroId;
    mTD_PVELevelData.Cards = this.Cards;
    mTD_PVELevelData.Rewards = this.Rewards;
    mTD_PVELevelData.StartDialogue = this.StartDialogue;
    mTD_PVELevelData.VictoryDialogue = this.VictoryDialogue;
    mTD_PVELevelData.FailDialogue = this.FailDialogue;
    mTD_PVELevelData.DrawDialogue = this.DrawDialogue;
    mTD_PVELevelData.PlayerDialogue = this.PlayerDialogue;
    mTD_PVELevelData.NPCDialogue = this.NPCDialogue;
    mTD_PVELevelData.FirstChallenge = this.FirstChallenge;
    mTD_PVELevelData.NextChallenge = this.NextChallenge;
    mTD_PVELevelData.OvertimeChallenge = this.OvertimeChallenge;
    mTD_PVELevelData.WinChallenge = this.WinChallenge;
    mTD_PVELevelData.LoseChallenge = this.LoseChallenge;
    mTD_PVELevelData.LoadingBackground = this.LoadingBackground;
    mTD_PVELevelData.BattleScene = this.BattleScene;
    return mTD_PVELevelData;
  }
}

public class TD_PVELevelDataManage : DataManageBase
{
  private static TD_PVELevelDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_PVELevelData> TD_PVELevelDataList = new List<TD_PVELevelData>();
  
  /// <summary>
  /// Static and shared by every instance; keys come from Id, not Level, so two rows with the same
  /// Level but different Ids both stay in the map.
  /// </summary>
  private static Dictionary<int ,TD_PVELevelData> TD_PVELevelDatasDictionary = new Dictionary<int, TD_PVELevelData>();
  
  public static TD_PVELevelDataManage Instance
  {
    get
    {
      // The name is the class name plus "Prefab" and is used both in the resource path and as the
      // object name.
      string mName =  typeof(TD_PVELevelDataManage).Name+ "Prefab";
      if (instance == null)
      {
        GameTools.LoadPrefab<TD_PVELevelDataManage>("Prefab/DataManage/" + mName, mName, ref instance,true);

        // Show dereferences instance, so it runs after the load.
        Show();
      }

      return instance;
    }
  }

  public List<TD_PVELevelData> List
  {
    get
    {
      return TD_PVELevelDataList;
    }
    // Replaces only the list; the dictionary keeps the rows indexed at first load, so
    // GetTD_PVELevelData still returns the old objects.
    set
    {
      TD_PVELevelDataList = value;
    }
  }
  
  public TD_PVELevelData GetTD_PVELevelData(int id)
  {
    if (TD_PVELevelDatasDictionary.ContainsKey(id))
    {
      return TD_PVELevelDatasDictionary[id];
    }
    // A missing Id is logged through GameLog.Log and null is returned.
    GameLog.Log(GameLog.GameLogType.Exception,"TD_PVELevelDataManage::GetTD_PVELevelData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    if (TD_PVELevelDatasDictionary.Count <= 0)
    {
      foreach (var pTD_PVELevelData in instance.TD_PVELevelDataList)
      {
        TD_PVELevelDatasDictionary.Add(pTD_PVELevelData.Id, pTD_PVELevelData);
      }
    }
  }
}
