/*
 * Holds card rows per rarity and level, with upgrade cost, cards needed, donation and shop values,
 * on a prefab-loaded TD_RarityDataManage, and answers several queries over them. Lookup by row ID
 * goes through a static dictionary that Show fills on the first Instance read. Lookups by level
 * and rarity, and the card-count sums, scan TD_RarityDataList directly. GetMaxCardCount caches its
 * per-rarity totals in an instance map built on its first call, and TD_RarityData.MaxCardCount
 * reaches that map through Instance, while ExchangeRate reads TD_CommonConfigDataManage according
 * to the row's rarity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TD_RarityData
{
  [UnityEngine.HideInInspector]  public bool ShowPosition = false;
  
  public int ID = 0;
  
  public int Rarity = 0;
  
  public string RName = null;
  
  public int MaxLv = 0;
  
  public int Lv = 0;
  
  public int MirrorDelta = 0;
  
  public int ShopPrice = 0;
  
  public int ShopStock = 0;
  
  public bool DonateEnable = false;
  
  public int RequestCount = 0;
  
  public int DonatePoint = 0;
  
  public int DonateExp = 0;
  
  public int DonateGold = 0;
  
  public int UpgradeCost = 0;
  
  public int UpgradeCardsCount = 0;
  
  public int UpgradeExp = 0;
  
  public string CardBase = null;
  
  public string CardFrame = null;
  
  public string AppearEffect = null;
  
  public string PurchaseSound = null;
  
  public TD_RarityData(){}
  
  public TD_RarityData Clone()
  {
    TD_RarityData mTD_RarityData = new TD_RarityData();
    mTD_RarityData.ShowPosition = this.ShowPosition;
    mTD_RarityData.ID = this.ID;
    mTD_RarityData.Rarity = this.Rarity;
    mTD_RarityData.RName = this.RName;
    mTD_RarityData.MaxLv = this.MaxLv;
    mTD_RarityData.Lv = this.Lv;
    mTD_RarityData.MirrorDelta = this.MirrorDelta;
    mTD_RarityData.ShopPrice = this.ShopPrice;
    mTD_RarityData.ShopStock = this.ShopStock;
    mTD_RarityData.DonateEnable = this.DonateEnable;
    mTD_RarityData.RequestCount = this.RequestCount;
    mTD_RarityData.DonatePoint = this.DonatePoint;
    mTD_RarityData.DonateExp = this.DonateExp;
    mTD_RarityData.DonateGold = this.DonateGold;
    mTD_RarityData.UpgradeCost = this.UpgradeCost;
    mTD_RarityData.UpgradeCardsCount = this.UpgradeCardsCount;
    mTD_RarityData.UpgradeExp = this.UpgradeExp;
    mTD_RarityData.CardBase = this.CardBase;
    mTD_RarityData.CardFrame = this.CardFrame;
    mTD_RarityData.AppearEffect = this.AppearEffect;
    mTD_RarityData.PurchaseSound = this.PurchaseSound;
    return mTD_RarityData;
  }
  
  public int ExchangeRate
  {
    get
    {
      // Rarity is an int compared with RarityType cast to int; any value outside the four listed
      // cases gives 0.
      switch(this.Rarity)
      {
        case (int)RarityType.Normal:
          return TD_CommonConfigDataManage.Instance.ExchangeRateCardNormal;
        case (int)RarityType.Rare:
          return TD_CommonConfigDataManage.Instance.ExchangeRateCardRare;
        case (int)RarityType.Epic:
          return TD_CommonConfigDataManage.Instance.ExchangeRateCardEpic;
        case (int)RarityType.Legendary:
          return TD_CommonConfigDataManage.Instance.ExchangeRateCardLegendary;
        default:
          return 0;
      }
    }
  }

  public int MaxCardCount
  {
    get
    {
      // Goes through Instance, so it loads the manager if needed and returns the cached total for
      // this row's rarity.
      return TD_RarityDataManage.Instance.GetMaxCardCount(Rarity);
    }
  }
}

public class TD_RarityDataManage : DataManageBase
{
  private static TD_RarityDataManage instance = null;
  
  public int Count = 0;
  
  public List<TD_RarityData> TD_RarityDataList = new List<TD_RarityData>();

  /// <summary>
  /// Per-instance cache from rarity to the sum of UpgradeCardsCount over that rarity's rows; null
  /// until GetMaxCardCount first runs.
  /// </summary>
  private Dictionary<int, int> _rarityMaxLevelCountMap;
  
  /// <summary>
  /// Static map from row ID to row; the level and rarity queries below do not use it.
  /// </summary>
  private static Dictionary<int ,TD_RarityData> TD_RarityDatasDictionary = new Dictionary<int, TD_RarityData>();
  
  public static TD_RarityDataManage Instance
  {
    get
    {
      string mName =  typeof(TD_RarityDataManage).Name+ "Prefab";
      if (instance == null)
      {
        GameTools.LoadPrefab<TD_RarityDataManage>("Prefab/DataManage/" + mName, mName, ref instance,true);

        Show();
      }

      return instance;
    }
  }

  public List<TD_RarityData> List
  {
    get
    {
      return TD_RarityDataList;
    }
    set
    {
      TD_RarityDataList = value;
    }
  }
  
  public TD_RarityData GetTD_RarityData(int id)
  {
    if (TD_RarityDatasDictionary.ContainsKey(id))
    {
      return TD_RarityDatasDictionary[id];
    }
    // Logged as an error rather than a plain log; the method still returns null.
    GameLog.LogError(GameLog.GameLogType.Exception,"TD_RarityDataManage::GetTD_RarityData() data not exist id="+id);
    return null;
  }

  private static void Show()
  {
    if (TD_RarityDatasDictionary.Count <= 0)
    {
      foreach (var pTD_RarityData in instance.TD_RarityDataList)
      {
        TD_RarityDatasDictionary.Add(pTD_RarityData.ID, pTD_RarityData);
      }
    }
  }

  /// <summary>
  /// 返回指定稀有度卡牌满级需求的卡牌数量
  /// </summary>
  /// <param name="rarity"></param>
  /// <returns></returns>
  public int GetMaxCardCount(int rarity)
  {
    // The map is built only once, so later edits to TD_RarityDataList are not reflected in it.
    if (null == _rarityMaxLevelCountMap)
    {
      _rarityMaxLevelCountMap = new Dictionary<int, int>();

      for (int i = 0, ilen = TD_RarityDataList.Count; i < ilen; i++)
      {
        TD_RarityData rarityData = TD_RarityDataList[i];
        // Rows whose Lv is above their MaxLv are skipped, so only levels up to the max count
        // toward the total.
        if (rarityData.MaxLv < rarityData.Lv)
        {
          continue;
        }

        // Example: rarity 1 rows with Lv 1, 2 and 3, MaxLv 3 and UpgradeCardsCount 2, 4 and 10
        // build a running total of 2, then 6, then 16.
        if (!_rarityMaxLevelCountMap.ContainsKey(rarityData.Rarity))
        {
          _rarityMaxLevelCountMap[rarityData.Rarity] = rarityData.UpgradeCardsCount;
        }
        else
        {
          // Each further row of the same rarity adds to the stored value.
          _rarityMaxLevelCountMap[rarityData.Rarity] += rarityData.UpgradeCardsCount;
        }
      }
    }

    if (!_rarityMaxLevelCountMap.ContainsKey(rarity))
    {
      // A rarity with no qualifying rows logs an error and returns 0 instead of throwing.
      GameLog.LogError(GameLog.GameLogType.Exception, "[Error]TD_RarityDataManage::GetRarityMaxLevelCount._rarityMaxLevelCountMap key is not exist key = "+rarity);
      return 0;
    }

    return _rarityMaxLevelCountMap[rarity];
  }

  /// <summary>
  /// 根据卡牌等级获取和其稀有度一样，但是等级比它低，需要的卡牌数量的和
  /// </summary>
  /// <param name="level"></param>
  /// <param name="rarity"></param>
  /// <returns></returns>
  public int GetCardCount(int level, int rarity)
  {
    int result = 0;
    // A linear scan on every call, with nothing cached. With the example rows above, level 3 adds
    // the Lv 1 and Lv 2 rows for 2 + 4 = 6, and level 1 gives 0.
    for (int i=0,ilen= TD_RarityDataList.Count;i<ilen;i++)
    {
      TD_RarityData rarityData = TD_RarityDataList[i];
      if (rarityData.Rarity == rarity && rarityData.Lv < level)
        result += rarityData.UpgradeCardsCount;
    }
    return result;
  }

  /// <summary>
  /// 根据同等级，和同稀有度获取TD_RarityData
  /// </summary>
  /// <param name="level"></param>
  /// <param name="rarity"></param>
  /// <returns></returns>
  public TD_RarityData GetTD_RarityData(int level, int rarity)
  {
    TD_RarityData rarityData = null;
    // Returns the first row in list order that matches both values, or null without a log when
    // none match.
    for (int i = 0, ilen = TD_RarityDataList.Count; i < ilen; i++)
    {
      if (level == TD_RarityDataList[i].Lv && rarity == TD_RarityDataList[i].Rarity)
      {
        rarityData = TD_RarityDataList[i];
        break;
      }
    }
    return rarityData;
  }

  public TD_RarityData GetTD_RarityDataByTD_CardsData(TD_CardsData tCardData)
  {
    // A null card is logged and yields null before any of its fields is read.
    if (null == tCardData)
    {
      GameLog.LogError(GameLog.GameLogType.Exception, "[Error]TD_RarityDataManage::GetTD_RarityDataByTD_CardsData. tCardData is not exist!");
      return null;
    }

    TD_RarityData rarityData = null;

    int lv = tCardData.Level;
    int rarity=tCardData.Rarity;
    // The same first-match scan as GetTD_RarityData(level, rarity), using the card's Level and
    // Rarity; it returns null without a log if no row matches.
    for (int i = 0, ilen = TD_RarityDataList.Count; i < ilen; i++)
    {
      if (lv == TD_RarityDataList[i].Lv && rarity == TD_RarityDataList[i].Rarity)
      {
        rarityData = TD_RarityDataList[i];
        break;
      }
    }
    return rarityData;
  }

  public TD_RarityData GetTD_RarityDataByCardsData(CardData cardData)
  {
    if (null == cardData)
    {
      GameLog.LogError(GameLog.GameLogType.Exception, "[Error]TD_RarityDataManage::GetTD_RarityDataByCardsData. cardData is not exist!");
      return null;
    }

    TD_RarityData rarityData = null;

    int lv = cardData.Level;
    // CardData exposes rarity as TRarity; otherwise the search matches the TD_CardsData version.
    int rarity = cardData.TRarity;
    for (int i = 0, ilen = TD_RarityDataList.Count; i < ilen; i++)
    {
      if (lv == TD_RarityDataList[i].Lv && rarity == TD_RarityDataList[i].Rarity)
      {
        rarityData = TD_RarityDataList[i];
        break;
      }
    }
    return rarityData;
  }
}
