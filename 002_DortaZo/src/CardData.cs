/*
 * Builds a player's card from table records and turns it into display rows. CardData.GetData
 * creates a card either fresh (level 1, marked new) or from a server CardInfo. InitData then
 * attaches the card template, the summoned unit and the rarity record, and most stat properties
 * read straight from those. CardInfoFactory reads the template's InfoOnCard number list and
 * creates one ICardInfo row per recognised CardInfoType. Each row holds the CardData and computes
 * its Value text on demand, and usually an AddValue difference against the card built from
 * template TID + 1. Changes to copies or to the new flag notify other code through
 * Summoner.Messenger broadcasts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CUIFrame;
using Rarity = RarityType;
using DortaZo;


public class CardData
{
    #region Property

    /// <summary>
    /// Instances come only from the static GetData methods, which return null unless InitData found
    /// all three records. So any CardData a caller receives has its record properties set.
    /// </summary>
    private CardData() { }

    public int ID { get; private set; }
    public int Level { get; private set; }
    public int Number { get; private set; }
    /// <summary>
    /// Copies needed for the next upgrade, taken from the rarity record's UpgradeCardsCount when
    /// the card is built.
    /// </summary>
    public int UpgradeNumger { get; private set; }
    public int TID { get; private set; }
    public bool IsNew { get; private set; }
    public int CurrentLevelAllCount
    {
        get
        {
            // Example: if GetCardCount returns 20 for this level and rarity and the player holds 5
            // copies, the total is 25.
            int sum = TD_RarityDataManage.Instance.GetCardCount(Level, TRarity);
            sum += Number;
            return sum;
        }
    }

    public bool CardFull
    {
        get
        {
            // The card counts as full once that total reaches the rarity record's MaxCardCount,
            // for instance 25 against a maximum of 25.
            return CurrentLevelAllCount >= TdRarityData.MaxCardCount;
        }
    }


    public List<ICardInfo> ShowInfo { get; private set; }
    public bool CanUpgrade
    {
        get
        {
            // All three conditions must hold: enough copies, gold of at least UpgradeCost, and a
            // positive requirement. So a zero UpgradeCardsCount never counts as upgradeable, even
            // with enough copies and gold.
            return Number >= UpgradeNumger && SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I) >= TdRarityData.UpgradeCost && UpgradeNumger > 0;
        }
    }

    public void CheckNew()
    {
        // The flag is cleared locally before the server request, so later calls do nothing and
        // each card sends at most one request and one red point refresh.
        if (IsNew)
        {
            IsNew = false;
            HttpProtocol.Send_C2SChangeNewCheck(NewCheckType.CARD_NEW, ID);
            //主界面红点
            Summoner.Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Card);
        }
    }

    public int CanUpgradeCount()
    {
        int canCount = Number; 
        int canUp = 0;
        // Simulates successive upgrades. i runs from the current level up to MaxLv - 1, and j
        // reads rarity records at consecutive IDs starting from this card's own, each spending its
        // UpgradeCardsCount from the held copies. Example: 10 copies with costs 2, 4 and 8 leave
        // 8, then 4, then -4, so the result is 2. A card already at MaxLv returns 0.
        for (int i = Level,j=0; i < TdRarityData.MaxLv; i++,j++)
        {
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
        // Only additions are blocked when the card is full; a negative number is still applied. A
        // blocked call sends no broadcast.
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
        // A null template gives null; otherwise the card is built from its CardID with zero
        // copies.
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

    public static CardData GetData(int cardTID, int number)
    {
        CardData cardData = new CardData();
        // A card built this way always starts at level 1 and marked new, whatever the template
        // describes.
        cardData.Level = 1;
        cardData.Number = number;
        cardData.TID = cardTID;
        cardData.IsNew = true;

        // InitData must succeed before the next lines, which read TdRarityData and TdCardData.
        if (!InitData(cardData)) return null;

        cardData.UpgradeNumger = cardData.TdRarityData.UpgradeCardsCount;
        // Here ID comes from the template's CardGroupID, while the server path takes it from the
        // server's cardId.
        cardData.ID = cardData.TdCardData.CardGroupID;

        // Rows are created last because the factory reads InfoOnCard from the filled-in template
        // and the rows keep this card.
        cardData.ShowInfo = CardInfoFactory.GetCardInfoList(cardData);

        return cardData;
    }

    public static CardData GetData(DortaZo.CardInfo info)
    {
        CardData cardData = new CardData();
        // Level, copies, template ID and the new flag are copied from the server record as they
        // are.
        cardData.ID = info.cardId;
        cardData.Level = info.cardLv;
        cardData.Number = info.cardNum;
        cardData.TID = info.cardTId;
        cardData.IsNew = info.newCheck;

        // The template and rarity are fetched here to set UpgradeNumger. InitData then looks them
        // up again along with the unit, and any missing record makes the method return null.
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

        cardData.ShowInfo = CardInfoFactory.GetCardInfoList(cardData);

        return cardData;
    }
    #endregion

    #region 
    //卡牌数据
    public string TIcon { get { return TdCardData.Icon; } }
    /// <summary>
    /// These template properties read TdCardData on every access, so they rely on a card that
    /// passed InitData.
    /// </summary>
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
            // Skill one is checked before skill two. The first skill that has a SummonId and a
            // unit record gives that summoned unit's Lv, and 0 means neither does.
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
            // Uses the same skill order as SummonLevel, but returns this card's own SkillCd1 or
            // SkillCd2 for the first skill with a SummonId. It does not check that the summoned
            // unit exists, and returns 0 when neither skill summons.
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

    /// <summary>
    /// Set by InitData in this order: the template, the unit named by its SummonId, then the rarity
    /// record for the template.
    /// </summary>
    public TD_CardsData TdCardData { get; private set; }
    public TD_UnitData UnitData { get; private set; }
    public TD_RarityData TdRarityData { get; private set; }

    public static bool InitData(CardData cardData)
    {
        // Public and static so both GetData paths share it. Each missing record logs and returns
        // false at once, leaving the records found so far assigned.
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
            // The product of skill one's interval and repeat count, or 0 when skill one has no
            // record; CardInfo_Duration divides it by 1000 for display.
            TD_SkillData skillData = TD_SkillDataManage.Instance.GetTD_SkillData(SkillId1);
            if (skillData != null)
            {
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
        // Damage per second from damage and skill one's cooldown in milliseconds, through
        // GameTools.SafeDivide. Example: damage 200 and cooldown 1500 give 200 / 1.5 = 133.33,
        // truncated to 133.
        get { return (int)GameTools.SafeDivide(Damage, SkillCd1 / 1000f); }
    }
    public int Radius
    {
        get
        {
           
            // HarmRadius of skill one. A missing skill logs an error and gives 0, which
            // CardInfo_Radius turns into empty text.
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
        // Concatenating with an empty string turns the numeric code into its text form.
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
        // Tower damage is 40 percent of unit damage, truncated toward zero: 125 gives 50 and 99
        // gives 39.
        get { return (int)(UnitData.Damage * 0.4f); }
    }

    public int DeathDamage
    {
        get
        {
            // The unit's death skill names a summoned unit, and that unit's Damage is reported. A
            // missing skill or unit logs an error and gives 0.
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


public static class CardInfoFactory
{
    public static List<ICardInfo> GetCardInfoList(CardData cardData)
    {
        // Only the first character of AppConst.Separator splits the list. Each piece that parses
        // as an integer is cast to CardInfoType, so non-numeric pieces are skipped. Numbers with
        // no matching case, including None, give null and are skipped too. Rows keep the string's
        // order, and a repeated number yields a repeated row.
        string[] array = cardData.InfoOnCard.Split(AppConst.Separator[0]);
        List<ICardInfo> list = new List<ICardInfo>();
        foreach (var item in array)
        {
            int type;
            if (Int32.TryParse(item, out type))
            {
                ICardInfo info = GetCardInfoList(cardData, (CardInfoType)type);
                if (info != null)
                {
                    list.Add(info);
                }
            }
        }
        return list;
    }

    public static ICardInfo GetCardInfoList(CardData cardData, CardInfoType type)
    {
        ICardInfo info = null;
        // Each supported type maps to its own row class. The four mirrored types share
        // CardInfo_MirroredInfo, whose texts depend on the card's rarity rather than on the type.
        switch (type)
        {
            case CardInfoType.None:
                break;
            case CardInfoType.HP:
                info = CardInfo_HP.GetData(cardData, type);
                break;
            case CardInfoType.Harm:
                info = CardInfo_Harm.GetData(cardData, type);
                break;
            case CardInfoType.AreaHarm:
                info = CardInfo_AreaHarm.GetData(cardData, type);
                break;
            case CardInfoType.AttackSpeed:
                info = CardInfo_AttackSpeed.GetData(cardData, type);
                break;
            case CardInfoType.DPS:
                info = CardInfo_DPS.GetData(cardData, type);
                break;
            case CardInfoType.TargetType:
                info = CardInfo_TargetType.GetData(cardData, type);
                break;
            case CardInfoType.MoveSpeed:
                info = CardInfo_MoveSpeed.GetData(cardData, type);
                break;
            case CardInfoType.Range_Close:
                info = CardInfo_RangeClose.GetData(cardData, type);
                break;
            case CardInfoType.Range:
                info = CardInfo_Range.GetData(cardData, type);
                break;
            case CardInfoType.DeploymentTime:
                info = CardInfo_DeploymentTime.GetData(cardData, type);
                break;
            case CardInfoType.Count_Self:
                info = CardInfo_Count_Self.GetData(cardData, type);
                break;
            case CardInfoType.LifeTime:
                info = CardInfo_LifeTime.GetData(cardData, type);
                break;
            case CardInfoType.Spawn_Level:
                info = CardInfo_CalledLevel.GetData(cardData, type);
                break;
            case CardInfoType.Spawn_Speed:
                info = CardInfo_CalledSpeed.GetData(cardData, type);
                break;
            case CardInfoType.CrownTowerDamage:
                info = CardInfo_CrownTowerDamage.GetData(cardData, type);
                break;
            case CardInfoType.DeathDamage:
                info = CardInfo_DeathDamage.GetData(cardData, type);
                break;
            case CardInfoType.Duration:
                info = CardInfo_Duration.GetData(cardData, type);
                break;
            case CardInfoType.Radius:
                info = CardInfo_Radius.GetData(cardData, type);
                break;
            case CardInfoType.Mirrored_Common:
            case CardInfoType.Mirrored_Rare:
            case CardInfoType.Mirrored_Epic:
            case CardInfoType.Mirrored_Legendary:
                info = CardInfo_MirroredInfo.GetData(cardData, type);
                break;
        }

        return info;
    }
}


/// <summary>
/// HP row. Like every row class here, it has a private constructor and is created only by its
/// static GetData, which logs and returns null for a null card. Icon and Info are fetched once at
/// creation, while Value and AddValue are computed on each read.
/// </summary>
public class CardInfo_HP : ICardInfo
{
    private CardInfo_HP(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }

    public string Value
    {
        get
        {
            // Repeats, on each read, the lookup by the template's SummonId that InitData used to
            // fill UnitData.
            return TD_UnitDataManage.Instance.GetTD_UnitData(Data.TSummonId).HP + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_HP GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_HP info = new CardInfo_HP();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        // The shared preview pattern: blank when no template with ID TID + 1 exists or the card is
        // already at its rarity's MaxLv. Otherwise it is the stat of a card built from TID + 1
        // minus this card's stat, so HP 500 against 550 gives "50".
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        // The comparison card is built at level 1 with zero copies through CardData.GetData, so
        // only its table records matter for the comparison.
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.HP - Data.HP) + string.Empty;
        }
    }
}

public class CardInfo_Harm : ICardInfo
{
    private CardInfo_Harm(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Raw unit damage of this card; the preview below subtracts the same property on both
            // cards.
            return Data.Damage + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_Harm GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Harm info = new CardInfo_Harm();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.Damage - Data.Damage) + string.Empty;
        }
    }
}

public class CardInfo_AreaHarm : ICardInfo
{
    private CardInfo_AreaHarm(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }

    public string Value
    {
        get
        {
            // The same lookup InitData used for UnitData, so this shows the unit's raw damage.
            return TD_UnitDataManage.Instance.GetTD_UnitData(Data.TSummonId).Damage + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_AreaHarm GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_AreaHarm info = new CardInfo_AreaHarm();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.Damage - Data.Damage) + string.Empty;
        }
    }
}

/// <summary>
/// Attack interval row: it shows skill one's cooldown, the time between attacks.
/// </summary>
public class CardInfo_AttackSpeed : ICardInfo
{
    //攻击间隔
    private CardInfo_AttackSpeed(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // The cooldown is shown in seconds with the localized suffix, so 1200 becomes 1.2
            // followed by the suffix text.
            return (Data.SkillCd1 / 1000f) + LocalizationManager.GENERAL_BTN_SEC;
        }
    }
    public string AddValue
    {
        get
        {
            // This row always shows an empty upgrade difference.
            return string.Empty;
        }
    }

    public static CardInfo_AttackSpeed GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_AttackSpeed info = new CardInfo_AttackSpeed();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.SkillCd1 - Data.SkillCd1) + string.Empty;
        }
    }
}

public class CardInfo_DPS : ICardInfo
{
    //dps
    private CardInfo_DPS(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Uses CardData.DPS, so both the value and the previewed difference are truncated
            // integers.
            return Data.DPS + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_DPS GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_DPS info = new CardInfo_DPS();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.DPS - Data.DPS) + string.Empty;
        }
    }
}

public class CardInfo_TargetType : ICardInfo
{
    //目标类型
    private CardInfo_TargetType(){}
    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Codes 0, 1 and 2 map to three localized target texts; any other code shows empty
            // text.
            switch (Data.UnitData.TarType)
            {
                case 0:
                    return LocalizationManager.INFO_BUILDINGORGROUND;
                case 1:
                    return LocalizationManager.GENERAL_CARD_INFO_GROUND;
                case 2:
                    return LocalizationManager.GENERAL_CARD_INFO_BUILDING;
                default:
                    break;
            }
            return string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_TargetType GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_TargetType info = new CardInfo_TargetType();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            // Unlike most rows, the preview is the next card's raw TarType code, not a difference
            // or localized text.
            return nextData.UnitData.TarType.ToString();
        }
    }
}

public class CardInfo_MoveSpeed : ICardInfo
{
    //移动速度
    private CardInfo_MoveSpeed(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Speeds 1 to 4 map to four localized speed words; any other value shows empty text.
            switch (Data.MoveSpeed)
            {
                case 1:
                    return LocalizationManager.INFO_SLOW;
                case 2:
                    return LocalizationManager.INFO_MEDIUM;
                case 3:
                    return LocalizationManager.INFO_FAST;
                case 4:
                    return LocalizationManager.INFO_VERYFAST;
                default:
                    break;
            }
            return string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_MoveSpeed GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_MoveSpeed info = new CardInfo_MoveSpeed();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            // The preview is the next card's raw speed number, not a difference.
            return nextData.MoveSpeed.ToString();
        }
    }
}

public class CardInfo_RangeClose : ICardInfo
{
    //最近距离
    private CardInfo_RangeClose(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // MinRange is scaled by AppConst.RangeValue for display, while the preview difference
            // below uses unscaled values.
            return (Data.UnitData.MinRange / AppConst.RangeValue) + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_RangeClose GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_RangeClose info = new CardInfo_RangeClose();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.UnitData.MinRange - Data.UnitData.MinRange) + string.Empty;
        }
    }
}

public class CardInfo_Range : ICardInfo
{
    //最大距离
    private CardInfo_Range(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // The same scaling as the minimum-range row, applied to CardData.Range; the preview
            // difference is again unscaled.
            return (Data.Range / AppConst.RangeValue) + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_Range GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Range info = new CardInfo_Range();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.Range - Data.Range) + string.Empty;
        }
    }
}

public class CardInfo_DeploymentTime : ICardInfo
{
    //部署时间
    private CardInfo_DeploymentTime(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Deployment time is shown in seconds, so 1500 becomes 1.5 plus the seconds suffix.
            // This row has no upgrade difference.
            return (Data.DeployTime / 1000.00f) + LocalizationManager.GENERAL_BTN_SEC;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_DeploymentTime GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_DeploymentTime info = new CardInfo_DeploymentTime();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        return string.Empty;
    }
}

public class CardInfo_Count_Self : ICardInfo
{
    private CardInfo_Count_Self(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Shows the summon count after "x ", so 3 becomes "x 3". The row never shows a
            // difference.
            return "x " + Data.SummonCount + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_Count_Self GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Count_Self info = new CardInfo_Count_Self();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        return string.Empty;
    }
}

public class CardInfo_LifeTime : ICardInfo
{
    //持续时间
    private CardInfo_LifeTime(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value { get; private set; }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_LifeTime GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_LifeTime info = new CardInfo_LifeTime();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            // Unlike most rows, Value is fixed at creation. A lifetime of 0 shows a fixed literal;
            // otherwise milliseconds become seconds with the suffix, so 30000 becomes 30 plus the
            // suffix.
            if (data.LifeTime == 0)
            {
                info.Value = "永久";
            }
            else
            {
                info.Value = data.LifeTime / 1000.00f + LocalizationManager.GENERAL_BTN_SEC;
            }
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        return string.Empty;
    }
}

public class CardInfo_CalledLevel : ICardInfo
{
    private CardInfo_CalledLevel(){}
    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Summon level from the first summoning skill; 0 when neither skill summons.
            return Data.SummonLevel + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_CalledLevel GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_CalledLevel info = new CardInfo_CalledLevel();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.SummonLevel - Data.SummonLevel) + string.Empty;
        }
    }
}

public class CardInfo_CalledSpeed : ICardInfo
{
    //生成频率
    private CardInfo_CalledSpeed(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Spawn cooldown in seconds without a suffix; 0 means no summoning skill.
            return (Data.SpawnSpeed / 1000f) + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_CalledSpeed GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_CalledSpeed info = new CardInfo_CalledSpeed();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            // The preview compares the raw SkillCd2 values of the two cards, in the units the
            // tables store, not divided by 1000.
            return (nextData.SkillCd2 - Data.SkillCd2) + string.Empty;
        }
    }
}

public class CardInfo_CrownTowerDamage : ICardInfo
{
    //皇冠塔伤害
    private CardInfo_CrownTowerDamage(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Shows the truncated 40 percent tower damage from CardData.DamageToTower.
            return Data.DamageToTower + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_CrownTowerDamage GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_CrownTowerDamage info = new CardInfo_CrownTowerDamage();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            // Both sides are truncated before subtracting. For example, damage 99 and 101 give 39
            // and 40, so the preview shows 1.
            return (nextData.DamageToTower - Data.DamageToTower) + string.Empty;
        }
    }
}

public class CardInfo_DeathDamage : ICardInfo
{
    //死亡伤害
    private CardInfo_DeathDamage(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Damage of the unit summoned by the death skill. A unit without a death skill logs an
            // error on every read and shows 0.
            return Data.DeathDamage + string.Empty;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_DeathDamage GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_DeathDamage info = new CardInfo_DeathDamage();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return (nextData.DeathDamage - Data.DeathDamage) + string.Empty;
        }
    }
}

public class CardInfo_Duration : ICardInfo
{
    //持续时间
    private CardInfo_Duration(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            // Duration is divided by 1000 here, and the preview divides its difference the same
            // way, so both are in the same units.
            return (Data.Duration / 1000f).ToString();
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_Duration GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Duration info = new CardInfo_Duration();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            return ((nextData.Duration - Data.Duration) / 1000f).ToString();
        }
    }
}

public class CardInfo_Radius : ICardInfo
{
    //基础半径
    private CardInfo_Radius(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value
    {
        get
        {
            string value = string.Empty;
            // A radius of 0, including a missing skill, gives empty text. Otherwise
            // AppConst.StarkInfoRadius formats the radius scaled by RangeValue.
            if (Data.Radius > 0)
            {
                value = string.Format(AppConst.StarkInfoRadius, Data.Radius / AppConst.RangeValue);
            }
            return value;
        }
    }
    public string AddValue
    {
        get
        {
            return GetAddProp();
        }
    }

    public static CardInfo_Radius GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Radius info = new CardInfo_Radius();
            info.Data = data;
            info.Type = type;
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }

    private string GetAddProp()
    {
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1))
        {
            return string.Empty;
        }
        CardData nextData = CardData.GetData(Data.TID + 1, 0);

        if (Data.TdRarityData.MaxLv <= Data.Level)
        {
            return string.Empty;
        }
        else
        {
            // The preview difference stays in unscaled units, unlike the formatted value.
            return (nextData.Radius - Data.Radius) + string.Empty;
        }
    }
}

/// <summary>
/// Extra row for mirrored cards, shared by the four mirrored CardInfoTypes. Type keeps the specific
/// value passed in, but both texts depend only on the card's rarity.
/// </summary>
public class CardInfo_MirroredInfo : ICardInfo
{
    //镜面额外信息
    private CardInfo_MirroredInfo(){}

    private CardData Data { get; set; }
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value { get; private set; }
    public string AddValue
    {
        get
        {
            string value = string.Empty;
            // Picks a format template by rarity and fills it with the rarity record's MirrorDelta.
            // An unlisted rarity leaves the template empty, so the result is empty text.
            switch (Data.TRarity)
            {
                case (int)Rarity.Common:
                    value = AppConst.MIRRORED_COMMON_INFO;
                    break;
                case (int)Rarity.Rare:
                    value = AppConst.MIRRORED_RARE_INFO;
                    break;
                case (int)Rarity.Epic:
                    value = AppConst.MIRRORED_EPIC_INFO;
                    break;
                case (int)Rarity.Legendary:
                    value = AppConst.MIRRORED_LEGENDARY_INFO;
                    break;
                default:
                    break;
            }
            return string.Format(value, Data.TdRarityData.MirrorDelta);
        }
    }

    public static CardInfo_MirroredInfo GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_MirroredInfo info = new CardInfo_MirroredInfo();
            info.Data = data;
            info.Type = type;
            // Value is chosen once at creation by rarity, and an unlisted rarity leaves it null.
            // AddValue needs no comparison card, so this row has no preview lookup.
            switch (data.TRarity)
            {
                case (int)Rarity.Common:
                    info.Value = LocalizationManager.MIRRORED_INICOMMON;
                    break;
                case (int)Rarity.Rare:
                    info.Value = LocalizationManager.MIRROEED_INIRARE;
                    break;
                case (int)Rarity.Epic:
                    info.Value = LocalizationManager.MIRROEED_INIEPIC;
                    break;
                case (int)Rarity.Legendary:
                    info.Value = LocalizationManager.MIRROEED_INILEGENDARY;
                    break;
                default:
                    break;
            }
            info.Icon = LocalizationManager.GetCardPropIconName(type);
            info.Info = LocalizationManager.GetCardPropInfo(type);
            return info;
        }
        Debug.LogError("No CardData");
        return null;
    }
}
