using UnityEngine;
using System.Collections.Generic;
using DortaZo;


/// <summary>
/// Player-side card: counts and level plus the card, unit and rarity table rows. Instances are
/// built only through the GetData factories.
/// </summary>
public class CardData
{
    #region Property

    private CardData() { }

    public int ID { get; private set; }
    public int Level { get; private set; }
    public int Number { get; private set; }
    public int UpgradeNumger { get; private set; }
    public int TID { get; private set; }
    public bool IsNew { get; private set; }
    /// <summary>
    /// Table count for the current level and rarity plus the copies on hand. CardFull compares this
    /// sum against MaxCardCount.
    /// </summary>
    public int CurrentLevelAllCount
    {
        get
        {
            int sum = TD_RarityDataManage.Instance.GetCardCount(Level, TRarity);
            sum += Number;
            return sum;
        }
    }

    public bool CardFull
    {
        get
        {
            return CurrentLevelAllCount >= TdRarityData.MaxCardCount;
        }
    }


    public List<ICardInfo> ShowInfo { get; private set; }
    public bool CanUpgrade
    {
        get
        {
            // Needs enough copies, enough gold for UpgradeCost and a non-zero requirement. A card
            // with UpgradeNumger 0 can never upgrade.
            return Number >= UpgradeNumger && SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I) >= TdRarityData.UpgradeCost && UpgradeNumger > 0;
        }
    }

    /// <summary>
    /// Clears the new flag once, tells the server and refreshes the main-screen red point. Later
    /// calls do nothing.
    /// </summary>
    public void CheckNew()
    {
        if (IsNew)
        {
            IsNew = false;
            HttpProtocol.Send_C2SChangeNewCheck(NewCheckType.CARD_NEW, ID);
            //主界面红点
            Summoner.Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Card);
        }
    }

    /// <summary>
    /// Counts how many levels in a row the copies on hand could pay for, stopping at MaxLv.
    /// Example: Number 10 with level costs 2, 4, 8 gives 2.
    /// </summary>
    public int CanUpgradeCount()
    {
        int canCount = Number; 
        int canUp = 0;
        for (int i = Level,j=0; i < TdRarityData.MaxLv; i++,j++)
        {
            // Rarity rows for the following levels are read at consecutive IDs after the current
            // row.
            TD_RarityData data = TD_RarityDataManage.Instance.GetTD_RarityData(TdRarityData.ID + j);
            canCount -= data.UpgradeCardsCount;
            if(canCount<0)
            {
                break;
            }
            canUp++;

        }
        return canUp;
    }
    #endregion

    #region function
    public void AddNumber(int number)
    {
        // Positive amounts are dropped once CardFull, and no broadcast is sent then. Zero or
        // negative amounts always apply.
        if (CardFull && number > 0)
        {
            return;
        }
        Number += number;
        //通知的界面 有红点
        Summoner.Messenger.Broadcast(MsgName.Common_CardDataChange.ToName());


    }
    public static CardData GetData(TD_CardsData tdData)
    {
        if (tdData == null)
        {
            return null;
        }
        return GetData(tdData.CardID, 0);
    }
    public static CardData GetData(int cardTID)
    {
        return GetData(cardTID, 0);
    }

    /// <summary>
    /// Makes a new card at level 1, flagged as new. Returns null when any table row is missing. ID
    /// comes from CardGroupID, not from the template ID.
    /// </summary>
    public static CardData GetData(int cardTID, int number)
    {
        CardData cardData = new CardData();
        cardData.Level = 1;
        cardData.Number = number;
        cardData.TID = cardTID;
        cardData.IsNew = true;

        // InitData must run first, because TdRarityData and TdCardData are read just below.
        if (!InitData(cardData)) return null;

        cardData.UpgradeNumger = cardData.TdRarityData.UpgradeCardsCount;
        cardData.ID = cardData.TdCardData.CardGroupID;

        cardData.ShowInfo = CardInfoFactory.GetCardInfoList(cardData);

        return cardData;
    }

    /// <summary>
    /// Builds from a server record. The rarity row is looked up here so UpgradeNumger is set before
    /// InitData. Any missing row yields null.
    /// </summary>
    public static CardData GetData(DortaZo.CardInfo info)
    {
        CardData cardData = new CardData();
        cardData.ID = info.cardId;
        cardData.Level = info.cardLv;
        cardData.Number = info.cardNum;
        cardData.TID = info.cardTId;
        cardData.IsNew = info.newCheck;

        TD_CardsData tdCardData = TD_CardsDataManage.Instance.GetTD_CardsData(info.cardTId);
        if (tdCardData == null)
        {
            GameLog.LogError(GameLog.GameLogType.MyError, "[Error]CardData::GetData.tdCardData is not exist!");
            return null;
        }
        TD_RarityData tdRarity = TD_RarityDataManage.Instance.GetTD_RarityDataByTD_CardsData(tdCardData);
        if (tdRarity == null)
        {
            GameLog.LogError(GameLog.GameLogType.MyError, "[Error]CardData::GetData.tdRarityData is not exist!");
            return null;
        }
        cardData.UpgradeNumger = tdRarity.UpgradeCardsCount;

        if (!InitData(cardData)) return null;

        // ShowInfo is built last so the factory gets a card whose table rows are already filled
        // in.
        cardData.ShowInfo = CardInfoFactory.GetCardInfoList(cardData);

        return cardData;
    }
    #endregion

    #region 
    //卡牌数据
    public string TIcon { get { return TdCardData.Icon; } }
    public int TAreaUnlock { get { return TdCardData.AreaUnlock; } }
    public string TCardName { get { return TdCardData.Name.ToLanguage(); } }
    public string InfoOnCard { get { return TdCardData.InfoOnCard; } }
    public int TRarity { get { return TdCardData.Rarity; } }
    public int TCost { get { return TdCardData.Cost; } }
    public int TSummonId { get { return TdCardData.SummonId; } }


    /// <summary>
    /// 召唤物等级
    /// </summary>
    public int SummonLevel
    {
        get
        {
            // The first skill that summons a unit wins. Skill 2 is checked only when skill 1
            // yields no unit, and 0 means neither does.
            if (SkillId1 != 0)
            {
                TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId1);
                if (skillData != null && skillData.SummonId != 0)
                {
                    TD_UnitData unitData = TD_UnitDataManage.Instance.GetTD_UnitData(skillData.SummonId);
                    if (unitData != null)
                    {
                        return unitData.Lv;
                    }
                }

            }
            if (SkillId2 != 0)
            {
                TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId2);
                if (skillData != null && skillData.SummonId != 0)
                {
                    TD_UnitData unitData = TD_UnitDataManage.Instance.GetTD_UnitData(skillData.SummonId);
                    if (unitData != null)
                    {
                        return unitData.Lv;
                    }
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// 生成速度
    /// </summary>
    public int SpawnSpeed
    {
        get
        {
            // Cooldown of the first summoning skill, checked in the same order as SummonLevel.
            // Returns 0 when neither skill summons.
            if (SkillId1 != 0)
            {
                TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId1);
                if (skillData != null && skillData.SummonId != 0)
                {
                    return SkillCd1;
                }
            }
            if (SkillId2 != 0)
            {
                TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId2);
                if (skillData != null && skillData.SummonId != 0)
                {
                    return SkillCd2;
                }
            }
            return 0;
        }
    }
    /// <summary>
    /// 召唤物数量
    /// </summary>
    public int SummonCount
    {
        get
        {
            return TdCardData.SummonNum;
        }
    }      

    public TD_CardsData TdCardData { get; private set; }
    public TD_UnitData UnitData { get; private set; }
    public TD_RarityData TdRarityData { get; private set; }

    /// <summary>
    /// Fills the card, unit and rarity rows in that order, because the unit lookup needs the card
    /// row's SummonId. Stops at the first missing row and returns false, leaving the later rows
    /// unset.
    /// </summary>
    public static bool InitData(CardData cardData)
    {
        cardData.TdCardData = TD_CardsDataManage.Instance.GetTD_CardsData(cardData.TID);
        if (cardData.TdCardData == null)
        {
            GameLog.LogError(GameLog.GameLogType.MyError, "[Error]CardData::InitData. TdCardData is not exist! cardID = " + cardData.ID + "   TDID = " + cardData.TID);
            return false;
        }
        cardData.UnitData = TD_UnitDataManage.Instance.GetTD_UnitData(cardData.TdCardData.SummonId);
        if (cardData.UnitData == null)
        {
            GameLog.LogError(GameLog.GameLogType.MyError, "[Error]CardData::InitData. UnitData is not exist! SummonId = " + cardData.TdCardData.SummonId);
            return false;
        }

        cardData.TdRarityData = TD_RarityDataManage.Instance.GetTD_RarityDataByTD_CardsData(cardData.TdCardData);
        if (cardData.TdRarityData == null)
        {
            GameLog.LogError(GameLog.GameLogType.MyError, "[Error]CardData::InitData. TdRarityData is not exist! cardID = " + cardData.ID + "   TDID = " + cardData.TID);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 持续时间
    /// </summary>
    public float Duration
    {
        get
        {
            TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId1);
            if (skillData != null)
            {
                // Interval times repeat count of skill 1. Example: 500 × 4 = 2000.
                return skillData.SkillInterval * skillData.SkillTimes;
            }
            return 0;
        }
    }
    /// <summary>
    /// 技能冷却时间
    /// </summary>
    public int SkillCd1
    {
        get { return UnitData.SkillCd1; }
    }

    public int SkillId1
    {
        get { return UnitData.SkillId1; }
    }
    /// <summary>
    /// 技能冷却时间
    /// </summary>
    public int SkillCd2
    {
        get { return UnitData.SkillCd2; }
    }

    public int SkillId2
    {
        get { return UnitData.SkillId2; }
    }
    public int DPS
    {
        // The /1000f treats SkillCd1 as milliseconds. Example: Damage 100 with 500 ms gives 200.
        get { return (int)GameTools.SafeDivide(Damage, SkillCd1 / 1000f); }
    }
    public int Radius
    {
        get
        {
           
            TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId1);
            if (skillData != null)
            {
                return TD_SkillDataManage.Instance.GetTD_SkillData(SkillId1).HarmRadius;
            }
            GameLog.LogError(GameLog.GameLogType.MyError, "No Skill");
            return 0;
        }
    }
    public int Damage
    {
        get { return UnitData.Damage; }
    }
    public string TarType
    {
        get { return UnitData.TarType+string.Empty; }
    }
    public int MoveSpeed
    {
        get { return UnitData.Speed; }
    }
    public int Range
    {
        get { return UnitData.Range; }
    }
    public int DeployTime
    {
        get { return UnitData.Borntime; }
    }
    public int LifeTime
    {
        get { return UnitData.Duration; }
    }
    public int HP
    {
        get { return UnitData.HP; }
    }
    public int DamageToTower
    {
        // Towers take 40% of unit damage, truncated. Example: 27 gives 10.
        get { return (int)(UnitData.Damage * 0.4f); }
    }

    public int DeathDamage
    {
        get
        {
            // The value is the damage of the unit summoned by the death skill, not of the skill
            // itself. It is 0 when either row is missing.
            TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(UnitData.DieSkillId);
            if (skillData == null)
            {
                GameLog.LogError(GameLog.GameLogType.MyError, "No DeathSkill");
                return 0;
            }
            TD_UnitData unitData = TD_UnitDataManage.Instance.GetTD_UnitData(skillData.SummonId);
            if(skillData != null && unitData!=null)
            {
                return unitData.Damage;
            }
            GameLog.LogError(GameLog.GameLogType.MyError, "No Skill Or Unit");
            return 0;
        }
    }
    #endregion
}
