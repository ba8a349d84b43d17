/*
 * Describes a card row and a manager that indexes card rows by CardID in a static dictionary,
 * built by Show the first time Instance loads the manager prefab. Each row can turn its
 * colon-separated CardPropIcon IDs into icon names through the card-details manager, caching the
 * result. The manager also counts in-use card groups once and caches that count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static GameLog;
[Serializable]
public class TD_CardsData
{
	[HideInInspector]
	public bool ShowPosition;  
	public int CardID;
	public int CardGroupID;
	public int Level; //卡牌等级：1白；2绿；3蓝；4紫；5橙
	public int Cost;
	public int CardType;
	public int Rarity; //卡牌品质：1 普通；2 稀有；3 困难
	public int SummonId; //召唤单位id（派遣卡无该属性）
	public int SummonNum; //召唤数量（派遣卡无该属性）
	public int SummonRadiu; //召唤范围半径（派遣卡无该属性）
	public string SummonPos; //作用范围坐标
	public string MirrorLv;
	public string Icon; //大图
	public string Name; //卡牌名字
	public string Description; //卡片描述
	public string InfoOnCard; //卡牌效果字段
	public string CardPropIcon;
	public string TipsOnCard; //卡牌Tips
	public int AreaUnlock; //解锁区域
	public string SummonEffect; //释放特效
	public string SummonSound; //技能音效
	public bool QuestionAsCost;
	public string FrameModelInfo;
	public bool IsUse;
    public string EventCastTypes;

    private List<string> _cardPropIconList;

	public TD_CardsData()
	{
	}

	/// <summary>
	/// The cached icon list is not copied, so a clone builds its own on the first read of
	/// CardPropIconList.
	/// </summary>
	public TD_CardsData Clone()
	{
		TD_CardsData data = new TD_CardsData();
		data.ShowPosition = this.ShowPosition;
		data.CardID = this.CardID;
		data.CardGroupID = this.CardGroupID;
		data.Level = this.Level;
		data.Cost = this.Cost;
		data.CardType = this.CardType;
		data.Rarity = this.Rarity;
		data.SummonId = this.SummonId;
		data.SummonNum = this.SummonNum;
		data.SummonRadiu = this.SummonRadiu;
		data.SummonPos = this.SummonPos;
		data.MirrorLv = this.MirrorLv;
		data.Icon = this.Icon;
		data.Name = this.Name;
		data.Description = this.Description;
		data.InfoOnCard = this.InfoOnCard;
		data.CardPropIcon = this.CardPropIcon;
		data.TipsOnCard = this.TipsOnCard;
		data.AreaUnlock = this.AreaUnlock;
		data.SummonEffect = this.SummonEffect;
		data.SummonSound = this.SummonSound;
		data.QuestionAsCost = this.QuestionAsCost;
		data.FrameModelInfo = this.FrameModelInfo;
		data.IsUse = this.IsUse;
        data.EventCastTypes = this.EventCastTypes;
		return data;
	}

    /// <summary>
    /// Parses CardPropIcon as IDs separated by ':' and maps each to its detail row's Icon, in
    /// order; "3:7" gives the icons of detail rows 3 and 7. An ID with no detail row is logged and
    /// skipped.
    /// </summary>
    public List<string> CardPropIconList
    {
        get
        {
            if (_cardPropIconList == null)
            {
                try
                {
                    _cardPropIconList = new List<string>();
                    string[] ids = CardPropIcon.Split(':');
                    for (int i = 0, cnt = ids.Length; i < cnt; ++i)
                    {
                        // int.Parse throws on a non-numeric part, including the single empty part
                        // that an empty CardPropIcon splits into; a null CardPropIcon fails at
                        // Split instead. Either way the catch logs and rethrows.
                        int id = int.Parse(ids[i]);
                        TD_CardDetailsData detailsData = TD_CardDetailsDataManage.Instance.GetTD_CardDetailsData(id);
                        if (detailsData == null)
                        {
                            GameLog.LogError(GameLogType.DataManage, "[Error]TD_CardsData::CardPropIconList.detailsData is null id = " + id);
                            continue;
                        }
                        _cardPropIconList.Add(detailsData.Icon);
                    }
                }
                catch (Exception e)
                {
                    GameLog.LogError(GameLogType.DataManage, "[Error]TD_CardsData::CardPropIconList " + e);
                    throw;
                }
               
            }

            return _cardPropIconList;
        }
    }
}
public class TD_CardsDataManage : DataManageBase
{
	private static TD_CardsDataManage instance;
	public static TD_CardsDataManage Instance
	{
		get
		{
			if (instance == null)
			{
				GameTools.LoadPrefab<TD_CardsDataManage>("Prefab/DataManage/TD_CardsDataManagePrefab",
					"TD_CardsDataManagePrefab", ref instance, true);
				Show();
			}
			return instance;
		}
	}
	public int Count;
	public List<TD_CardsData> TD_CardsDataList = new List<TD_CardsData>();

    private int _allCardsCount = -1;
	/// <summary>
	/// All cards count.
	/// </summary>
	public int AllCardsCount{
		get{
			// Computed once: the -1 sentinel marks it as not yet counted, and later changes to the
			// list do not reset it.
			if( _allCardsCount < 0){
				int res = 0;
				int lastGroupID = 0;
				for(int i=0,cnt = TD_CardsDataList.Count; i<cnt ; ++i){
					// Counts each change of CardGroupID among rows with IsUse set, in list order,
					// so a group's rows must be adjacent to be counted once; group IDs 5,5,6 give
					// 2, while 5,6,5 give 3. Because lastGroupID starts at 0, leading in-use rows
					// of group 0 are not counted.
					if( TD_CardsDataList[i].IsUse &&  TD_CardsDataList[i].CardGroupID != lastGroupID){
						lastGroupID = TD_CardsDataList[i].CardGroupID;
						++res;
					}
				}
				_allCardsCount = res;
			}
			return _allCardsCount;
		}
	}

	/// <summary>
	/// Checks the static CardID index, so it reflects only rows that Show has indexed.
	/// </summary>
	public bool ContainsKey(int key){
		return TD_CardsDatasDictionary.ContainsKey(key);
	}

    public List<TD_CardsData> List
    {
		get
		{
			return TD_CardsDataList;
		}
		set
		{
			TD_CardsDataList = value;
		}
	}

    private static Dictionary<int, TD_CardsData> TD_CardsDatasDictionary = new Dictionary<int, TD_CardsData>();
	public TD_CardsData GetTD_CardsData(int id)
	{
		if (TD_CardsDatasDictionary.ContainsKey(id))
		{
			return TD_CardsDatasDictionary[id];
		}
		else
		{
			GameLog.Log(GameLogType.DataManage, "TD_CardsDataManage::GetTD_CardsData() data not exist id=" + id);
			return null;
		} 
	}
	private static void Show()
	{
		if (TD_CardsDatasDictionary.Count <= 0)
		{
			foreach (TD_CardsData data in instance.TD_CardsDataList)
			{
				// Keyed by CardID rather than an ID field; a repeated CardID makes Add throw.
				TD_CardsDatasDictionary.Add(data.CardID, data);
			}
		}
	}
}
