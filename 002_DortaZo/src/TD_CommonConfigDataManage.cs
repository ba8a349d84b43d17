/*
 * Serves a key/value configuration table that is loaded from a prefab the first time Instance is
 * read. Show then copies the serialized list into a static dictionary keyed by string. Typed
 * getters look keys up there and return a caller-supplied default when the key is absent. Derived
 * settings (card attribute types, exchange rates, currency caps, chest sounds, rarity colours)
 * parse their raw string values on first read and cache the result in instance fields. Read
 * Instance before calling any lookup: Show fills the dictionary from that instance's list, and
 * until then every lookup misses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

public class TD_CommonConfigDataManage : DataManageBase
{
	/// <summary>
	/// Assigned by GameTools.LoadPrefab through its ref parameter; Show reads its list, so it must
	/// be set before Show runs.
	/// </summary>
	private static TD_CommonConfigDataManage instance;
	
	public List<TD_CommonConfigData> TD_CommonConfigDataList = new List<TD_CommonConfigData>();
	/// <summary>
	/// Static, so it outlives any single component; Show fills it once from the loaded instance's
	/// list.
	/// </summary>
	private static Dictionary<string, TD_CommonConfigData> TD_CommonConfigDatasDictionary = new Dictionary<string, TD_CommonConfigData>();
	
	public int Count = 0;

	public static TD_CommonConfigDataManage Instance
	{
		get 
		{
			// The first access loads the prefab and builds the index; later accesses return the
			// cached component.
			if(instance == null)
			{ 
				string objName = typeof(TD_CommonConfigDataManage).Name + "Prefab";
				GameTools.LoadPrefab<TD_CommonConfigDataManage>(DataConfig.Path + objName, objName, ref instance);
                // Called only after LoadPrefab has assigned instance, because Show iterates
                // instance's list.
                Show();
			}
			return instance;
		}
	}

    public List<TD_CommonConfigData> List
    {
        get { return TD_CommonConfigDataList; }
        // Assigning a new list does not rebuild the static dictionary, so lookups keep returning
        // the entries indexed at first load.
        set { TD_CommonConfigDataList = value; }
    }

	/// <summary>
	/// Every typed getter below goes through here; a missing key logs an error and yields null, so
	/// callers must check for null.
	/// </summary>
	public TD_CommonConfigData GetTD_CommonConfigData(string id)
	{
        if(TD_CommonConfigDatasDictionary.ContainsKey(id))
        {
            return TD_CommonConfigDatasDictionary[id];
        }
        GameLog.LogError(GameLog.GameLogType.Error, "TD_CommonConfigDataManage::GetTD_CommonConfigData() data not exist id=" + id);
        return null;
	}

	private static void Show()
	{
		// The index is built only while empty, so a second call after a successful build leaves it
		// unchanged.
		if(TD_CommonConfigDatasDictionary.Count <= 0)
		{
			foreach (TD_CommonConfigData data in instance.TD_CommonConfigDataList)
			{
				// A repeated key is logged but not rejected; the indexer assignment below lets the
				// later row overwrite the earlier one.
				if (TD_CommonConfigDatasDictionary.ContainsKey(data.Key))
				{
					Debug.LogError("[Error]TD_CommonConfigDataManage::Show(). repetitive key. Key = " + data.Key);
				}
				TD_CommonConfigDatasDictionary[data.Key] = data;
			}
		}
	}

    /// <summary>
    /// A missing key returns defaultValue directly; otherwise defaultValue is also handed to
    /// Utils.AsInt for the conversion.
    /// </summary>
    public int GetIntValue(string id, int defaultValue = 0)
    {
        TD_CommonConfigData data = GetTD_CommonConfigData(id);
        if (data == null)
            return defaultValue;
        return Utils.AsInt(data.Value, defaultValue);
    }

    public float GetFloatValue(string id, float defaultValue = 0)
    {
        TD_CommonConfigData data = GetTD_CommonConfigData(id);
        if (data == null)
            return defaultValue;
        return Utils.AsFloat(data.Value, defaultValue);
    }

    public long GetLongValue(string id, long defaultValue = 0)
    {
        TD_CommonConfigData data = GetTD_CommonConfigData(id);
        if (data == null)
            return defaultValue;
        return Utils.AsLong(data.Value, defaultValue);
    }

    public string GetStringValue(string id, string defaultValue = "")
    {
        TD_CommonConfigData data = GetTD_CommonConfigData(id);
        if (data == null)
            return defaultValue;
        // Unlike the numeric getters, the stored string is returned unconverted.
        return data.Value;
    }

    #region 卡牌相关配置

    /// <summary>
    /// Null means not yet parsed; once assigned, the list is returned on every later read.
    /// </summary>
    private List<CardInfoType> _cardFloatAttributes;
    public List<CardInfoType> CardFloatAttributes
    {
        get
        {
            if(null == _cardFloatAttributes)
            {
                _cardFloatAttributes = new List<CardInfoType>();
                try
                {
                    // The value is a semicolon-separated list of integers, each cast to
                    // CardInfoType; for example "3;7" yields (CardInfoType)3 and (CardInfoType)7.
                    // A missing key makes .Value throw on null, and that error is logged and
                    // rethrown.
                    var str = this.GetTD_CommonConfigData("Card_Float_Attributes")
                                .Value;
                    var ary = str.Split(';');
                    for (int i = 0, imax = ary.Length; i < imax;i++ )
                    {
                        int val = int.Parse(ary[i]);
                        _cardFloatAttributes.Add((CardInfoType)val);
                    }
                }
                catch (Exception ex)
                {
                    // The list field is assigned before parsing, so after a failure the partly
                    // filled list stays cached and later reads return it without retrying.
                    GameLog.LogError(GameLog.GameLogType.Error, "[Error]" + ex.ToString());
                    throw ;
                }
            }

            return _cardFloatAttributes;
        }
    }

    #endregion

    #region 兑换卡牌概率

    /// <summary>
    /// -1 marks "not loaded"; the first read parses the configured integer and caches it, and the
    /// three rarity rates below follow the same pattern.
    /// </summary>
    private int _exchangeRateCardNormal = -1;
    public int ExchangeRateCardNormal    //普通卡片概率
    {
        get
        {
            if (_exchangeRateCardNormal < 0)
            {
                // Reads through the static instance field rather than this, so it relies on
                // Instance having been loaded first.
                var val = instance.GetTD_CommonConfigData("General_ExchangeRate_Card_Normal");
                // int.Parse throws on a non-integer value, and a missing key throws on null before
                // parsing; a configured negative value is never cached and is parsed again on
                // every read.
                _exchangeRateCardNormal = int.Parse(val.Value);
            }
            return _exchangeRateCardNormal;
        }
    }

    private int _exchangeRateCardRare = -1;
    public int ExchangeRateCardRare    //稀有卡片概率
    {
        get
        {
            if (_exchangeRateCardRare < 0)
            {
                var val = instance.GetTD_CommonConfigData("General_ExchangeRate_Card_Rare");
                _exchangeRateCardRare = int.Parse(val.Value);
            }
            return _exchangeRateCardRare;
        }
    }

    private int _exchangeRateCardEpic = -1;
    public int ExchangeRateCardEpic    //史诗卡片概率
    {
        get
        {
            if (_exchangeRateCardEpic < 0)
            {
                var val = instance.GetTD_CommonConfigData("General_ExchangeRate_Card_Epic");
                _exchangeRateCardEpic = int.Parse(val.Value);
            }
            return _exchangeRateCardEpic;
        }
    }

    private int _exchangeRateCardLegendary = -1;
    public int ExchangeRateCardLegendary    //传奇卡片概率
    {
        get 
        {
            if(_exchangeRateCardLegendary < 0)
            {
                var val = instance.GetTD_CommonConfigData("General_ExchangeRate_Card_Legendary");
                _exchangeRateCardLegendary = int.Parse(val.Value);
            }
            return _exchangeRateCardLegendary;
        }
    }

    #endregion

    private int _maxGold = -1;
    /// <summary>
    /// 金币上限
    /// </summary>
    public int MaxGold
    {
        get
        {
            if(_maxGold < 0)
            {
                // Goes through the Instance property, which loads the prefab and index if that has
                // not happened yet.
                var gold = Instance.GetTD_CommonConfigData("General_Ceiling_Gold");
                _maxGold = int.Parse(gold.Value);
            }
            return _maxGold;
        }
    }

    private int _maxGems = -1;
    /// <summary>
    /// 宝石上限
    /// </summary>
    public int MaxGems
    {
        get
        {
            if(_maxGems <0 )
            {
                var gems = Instance.GetTD_CommonConfigData("General_Ceiling_Gem");
                // A configured negative value fails the cache test, so it is looked up and parsed
                // again on every read.
                _maxGems = int.Parse(gems.Value);
            }
            return _maxGems;
        }
    }

    //战利品:金币上限百分比 
    private int _ceilingGoldPct;
    /// <summary>
    /// The field starts at 0 and the test is &lt;= 0, so a configured value of 0 is looked up and
    /// parsed again on every access.
    /// </summary>
    public int CeilingGoldPct
    {
        get
        {
            if(_ceilingGoldPct <= 0)
            {
                var ceilGold = GetTD_CommonConfigData("General_Ceiling_Gold_Pct");
                _ceilingGoldPct = int.Parse(ceilGold.Value);
            }
            return _ceilingGoldPct;
        }
    }

    private Dictionary<int, string> _openChestUISounds;
    /// <summary>
    /// 稀有度对应宝箱音效
    /// </summary>
    private Dictionary<int, string> OpenChestUISounds
    {
        get
        {
            // Rebuilt when null or empty; a missing config entry leaves an empty map, so the next
            // access tries again.
            if (_openChestUISounds == null || _openChestUISounds.Count <= 0)
            {
                _openChestUISounds = new Dictionary<int, string>();
                var openChestUISound = GetTD_CommonConfigData("Sound_UI_OpenChest");
                if (openChestUISound == null)
                {
                    GameLog.LogError(GameLog.GameLogType.Error, "[Error]TD_CommonConfigDataManage::OpenChestUISounds.data is not exist! " +
                        "id = Sound_UI_OpenChest");
                    return null;
                }

                var val = openChestUISound.Value;
                var splitArry = val.Split(';');
                for (int i = 0, imax = splitArry.Length; i < imax; i++)
                {
                    // Rarity keys start at 1: "a;b;c" maps 1→"a", 2→"b", 3→"c".
                    _openChestUISounds[i + 1] = splitArry[i];
                }
            }
            return _openChestUISounds;
        }
    }

    /// <summary>
    /// Returns string.Empty when the sound table is unavailable. It returns null when only the
    /// rarity is missing, because TryGetValue resets its out argument to the default value.
    /// </summary>
    public string GetOpenChestUISound(int rarity)
    {
        var openChestSound = string.Empty;
        var openChestUISounds = OpenChestUISounds;
        if (openChestUISounds == null || !openChestUISounds.TryGetValue(rarity, out openChestSound))
        {
            GameLog.LogError(GameLog.GameLogType.Error, "[Error]TD_CommonConfigDataManage::GetOpenChestUISound." +
                "OpenChestUISounds key is not exist! key = " + rarity);
        }
        return openChestSound;
    }

    /// <summary>
    /// 根据稀有度获取边框颜色 
    /// </summary>
    /// <param name="rarity"></param>
    /// <returns></returns>
    public Color GetRarityColor(int rarity)
    {
        // Unknown rarity values fall back to the Common colour key; any outcome without at least
        // three parsed components yields white.
        var color = Color.white;

        TD_CommonConfigData data = null;
        var val = string.Empty;
        var list = new List<float>();
        switch (rarity)
        {
            case (int)RarityType.Common:
                data = GetTD_CommonConfigData("Rarity_Front_Color_Common");
                break;
            case (int)RarityType.Rare:
                data = GetTD_CommonConfigData("Rarity_Front_Color_Rare");
                break;
            case (int)RarityType.Epic:
                data = GetTD_CommonConfigData("Rarity_Front_Color_Epic");
                break;
            case (int)RarityType.Legendary:
                data = GetTD_CommonConfigData("Rarity_Front_Color_Legendary");
                break;
            default:
                data = GetTD_CommonConfigData("Rarity_Front_Color_Common");
                break;
        }

        // The value is semicolon-separated floats parsed with the invariant culture, so "." is the
        // decimal point whatever the device locale; a parse failure is logged and rethrown.
        try
        {
            if (data != null)
            {
                val = data.Value;
                var valSplit = val.Split(';');
                for(int i = 0, imax = valSplit.Length;i<imax;i++)
                {
                    list.Add(float.Parse(valSplit[i], CultureInfo.InvariantCulture));
                }
            }
        }
        catch (Exception e)
        {
            GameLog.LogError(GameLog.GameLogType.Error, e.ToString());
            throw;
        }

        // Three components give an opaque colour, e.g. "1;0.5;0" → Color(1, 0.5, 0, 1); four or
        // more use the fourth as alpha and ignore the rest.
        if (list.Count == 3)
        {
            color = new Color(list[0], list[1], list[2]);
        }
        else if(list.Count >= 4)
        {
            color = new Color(list[0], list[1], list[2], list[3]);
        }
        else
        {
            // A missing key leaves the list empty and lands here.
            color = Color.white;
        }
        return color;
    }
}
