/*
 * Turns server messages (cards, heroes, guild and chat events, mail, mall items, player profiles,
 * battle records) and static table rows into ObjectData property bags whose keys come from
 * GameTools.ToName(DisplayType...), so views can read every kind of item the same way. Most pairs
 * follow one pattern: a Get method creates an empty ObjectData and passes it to the matching
 * Refresh extension method, which fills it and returns it, or returns null when a table lookup
 * fails and leaves the keys already written in place. Reward strings of the form "type:id:count",
 * joined by ';', go through GetDatas or GetData(string) into RefreshData, which dispatches on
 * CHANGETYPE to the gold, gems, exp, card and card-package refreshers. The builders nest: battle
 * records hold converted cards, and card packages hold card drops built by the same card
 * refresher. Table rows come from the TD_*DataManage singletons, while owned card counts and the
 * local player ID come from GameMgr.Instance.
 */
using System.Collections.Generic;
using System;
using DortaZo;

/// <summary>
/// 格式化工厂，可以将多种数据类型转换为统一格式
/// </summary>
public static class Formatfactory
{   
    #region --CardInfo
	
    /// <summary>
    /// Returns null, not an empty object, when RefreshCardData rejects the id, so callers that add
    /// the result to a list (the deck and record builders below) can end up storing null entries.
    /// </summary>
    public static ObjectData GetCardData(int tdCardID, int count = 0, int isNew = 0)
    {
        ObjectData data = new ObjectData();
        return RefreshCardData(data, tdCardID, count, isNew);
    }

    /// <summary>
    /// The bool newCheck becomes the 1/0 int that IsNew_I holds everywhere else, and cardNum is
    /// stored as the count.
    /// </summary>
    public static ObjectData GetCardData(DortaZo.CardInfo cardInfo)
    {
        ObjectData data = new ObjectData();
        return RefreshCardData(data, cardInfo.cardTId, cardInfo.cardNum, (cardInfo.newCheck ? 1 : 0));
    }

    /// <summary>
    /// Fills card display keys from the card table row and the rarity row linked to it. Ids of 0 or
    /// less return null without a log, ids from 1 to 1000 are logged and return null, and only ids
    /// above 1000 are looked up. The keys are written before the rarity check, so a missing rarity
    /// row returns null after data has already been partly overwritten, and a caller holding data
    /// still sees those changes.
    /// </summary>
    public static ObjectData RefreshCardData(this ObjectData data, int tdCardID, int count, int isNew = 0)
    {
        if (tdCardID <= 0) 
        { 
            return null; 
        }
        TD_CardsData databaseInfo;
        if (tdCardID > 1000)
        {
            databaseInfo = TD_CardsDataManage.Instance.GetTD_CardsData(tdCardID);
        }
        else { GameLog.LogError(GameLog.GameLogType.Normal, tdCardID + "  error TID"); return null; }
        
        // ID becomes the table's CardGroupID, while TID keeps the exact id passed in. For example,
        // calling with 1501 stores TID 1501 and an ID equal to that row's group id, so two cards
        // of one group share the same ID.
        data.ID = databaseInfo.CardGroupID;
        data[GameTools.ToName(DisplayType.InstanceID_I)] = databaseInfo.CardGroupID;//id
        data[GameTools.ToName(DisplayType.TID)] = tdCardID;//TID
        data[GameTools.ToName(DisplayType.Icon_S)] = databaseInfo.Icon;//模型名
        data[GameTools.ToName(DisplayType.Name_S)] = databaseInfo.Name.ToLanguage();//卡牌名称      
       
        data[GameTools.ToName(DisplayType.Cost_I)] = databaseInfo.Cost;//消耗
        // Mirroring cards show "?" as their cost text. All other types show Cost as a string, and
        // Cost_I keeps the number in both cases.
        data[GameTools.ToName(DisplayType.CostStr_S)] = databaseInfo.CardType != (int)CardType.Mirroring? databaseInfo.Cost.ToString() : "?";
        data[GameTools.ToName(DisplayType.Level_I)] = databaseInfo.Level;//等级
        data[GameTools.ToName(DisplayType.Quality_I)] = databaseInfo.Rarity;//星级

        data[GameTools.ToName(DisplayType.IsNew_I)] = isNew;//是否新卡牌
        
        data[GameTools.ToName(DisplayType.Count_I)] = count;//数量
        // IsHave_I is set to 1 even when count is 0, as with mall cards, so ownership here does
        // not depend on the count.
        data[GameTools.ToName(DisplayType.IsHave_I)] = 1;//是否拥有
        

        // PackageID_I is filled from the row's CardID, not from a package table.
        data[GameTools.ToName(DisplayType.PackageID_I)] = databaseInfo.CardID;
        //卡牌升级临时attribute
        TD_RarityData rarityData = TD_RarityDataManage.Instance.GetTD_RarityDataByTD_CardsData(databaseInfo);
        // The four upgrade values written below (level cap, cards needed, gold cost, exp given)
        // all come from this rarity row.
        if (rarityData == null) { GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshCardData.TdRarityData is not exist!"); return null; }
        data[GameTools.ToName(DisplayType.MaxLevel_I)] = rarityData.MaxLv;//最大等级
        data[GameTools.ToName(DisplayType.MaxCount_I)] = rarityData.UpgradeCardsCount;//下一等级需要的数量
        data[GameTools.ToName(DisplayType.UpgradCostMoney_I)] = rarityData.UpgradeCost;//下一等级需要的金币消耗
        data[GameTools.ToName(DisplayType.ProduceExp_I)] = rarityData.UpgradeExp;//一张相同的卡牌，可以提供的exp

        return data;
    }

    /// <summary>
    /// Builds a finished guild-battle chat entry of Video type with state Ending. Each fighter
    /// record is converted through GetRecordData, then the first becomes Owner and the second
    /// Guest. The record therefore needs at least two fighters, or list[1] throws
    /// ArgumentOutOfRangeException. The whole list is also kept under ObjectData_List.
    /// </summary>
    public static ObjectData GetFriendlyBattleResult(DortaZo.GuildFightInfo data)//获取行会战结算
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.Video;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;

        List<ObjectData> list = new List<ObjectData>();
        for (int i = 0; i < data.record.fighters.Count; i++)
        {
            list.Add(GetRecordData(data.record.fighters[i]));
        }
        objData[GameTools.ToName(DisplayType.Owner)] = list[0];
        objData[GameTools.ToName(DisplayType.Guest)] = list[1];
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        objData[GameTools.ToName(DisplayType.ObjectData_List)] = list;
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        objData[GameTools.ToName(DisplayType.FriendlyBattleState)] = (int)FriendlyBattleState.Ending;
        return objData;

    }

    /// <summary>
    /// Builds a pending guild-battle request entry in state Waiting. Unlike the result and fight
    /// builders, it holds no fighter data, only the requester's name, message, trophies and pId.
    /// </summary>
    public static ObjectData GetFriendlyBattleData(DortaZo.GuildFightReqInfo data)//获取行会战请求
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.Video;
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;
        objData[GameTools.ToName(DisplayType.Desc_S)] = data.content;
        objData[GameTools.ToName(DisplayType.Trophy_I)] = data.trophy;
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        objData[GameTools.ToName(DisplayType.PID)] = data.pId;
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        objData[GameTools.ToName(DisplayType.FriendlyBattleState)] = (int)FriendlyBattleState.Waiting;
        return objData;
    }

    /// <summary>
    /// Uses the same layout as GetFriendlyBattleResult, but with state Fighting and with
    /// changeIndex stored as InstanceID_I. It has the same two-fighter requirement for Owner and
    /// Guest.
    /// </summary>
    public static ObjectData GetFriendlyFight(DortaZo.GuildFightInfo data, int changeIndex)//获取行会战战报
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.Video;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;

        List<ObjectData> list = new List<ObjectData>();
        for (int i = 0; i < data.record.fighters.Count; i++)
        {
            list.Add(GetRecordData(data.record.fighters[i]));
        }
        objData[GameTools.ToName(DisplayType.Owner)] = list[0];
        objData[GameTools.ToName(DisplayType.Guest)] = list[1];
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        objData[GameTools.ToName(DisplayType.ObjectData_List)] = list;
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        objData[GameTools.ToName(DisplayType.InstanceID_I)] = changeIndex;
        objData[GameTools.ToName(DisplayType.FriendlyBattleState)] = (int)FriendlyBattleState.Fighting;
        return objData;
    }

    public static ObjectData GetGuildData(DortaZo.GuildInfo info)
    {
        ObjectData data = new ObjectData();
        return RefreshGuildData(data, info);
    }

    /// <summary>
    /// Copies the guild summary fields and builds one member entry per info.member element, in
    /// server order. Count_I is the current member count. MaxCount_I is read from the common config
    /// key "Guild_Max_Member" on every call, so a changed config value shows up on the next
    /// refresh.
    /// </summary>
    public static ObjectData RefreshGuildData(this ObjectData data, DortaZo.GuildInfo info)
    {
        data[GameTools.ToName(DisplayType.GuildName_S)] = info.name;
        data[GameTools.ToName(DisplayType.GuildIcon_S)] = info.icon;
        data[GameTools.ToName(DisplayType.Trophy_I)] = info.score;
        data[GameTools.ToName(DisplayType.Count_I)] = info.member.Count;
        data[GameTools.ToName(DisplayType.Donated)] = info.donationWeek;
        data[GameTools.ToName(DisplayType.MaxCount_I)] = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Max_Member").Value;
        data[GameTools.ToName(DisplayType.GuildID)] = info.id;
        data[GameTools.ToName(DisplayType.Tag)] = info.tag;
        data[GameTools.ToName(DisplayType.Desc_S)] = info.des;
        data[GameTools.ToName(DisplayType.GuildType)] = (int)info.type;
        data[GameTools.ToName(DisplayType.TrophyLimit)] = info.reqTrophies;


        // A new list is built each time, so a member list stored earlier in data is replaced, not
        // appended to.
        List<ObjectData> list = new List<ObjectData>();
        for (int i = 0; i < info.member.Count; i++)
        {
            ObjectData od2 = new ObjectData();
            // GetmemberOD fills and returns the same object it receives, so the reassignment
            // leaves od2 pointing at the same entry.
            od2 = GetmemberOD(od2, info.member[i]);
            list.Add(od2);
        }
        data[GameTools.ToName(DisplayType.ObjectData_List)] = list;

        return data;
    }

    /// <summary>
    /// Fills one guild member entry. The icon id is resolved through the head-portrait table. If no
    /// row exists, the error is logged and HeadPortrait is left unset, while the other keys are
    /// still written.
    /// </summary>
    private static ObjectData GetmemberOD(ObjectData data, GuildMemberInfo gmi)
    {
        data[GameTools.ToName(DisplayType.Name_S)] = gmi.name;
        data[GameTools.ToName(DisplayType.Trophy_I)] = gmi.trophy;
        data[GameTools.ToName(DisplayType.MemberLV)] = (int)gmi.memberLv;
        var iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(gmi.icon);
        if (iconData != null)
        {
            data[GameTools.ToName(DisplayType.HeadPortrait)] = iconData.IconName;
        }
        else { UnityEngine.Debug.LogError("No data " + gmi.icon); }
        data[GameTools.ToName(DisplayType.PlayerLevel)] = gmi.lv;
        data[GameTools.ToName(DisplayType.Donated)] = gmi.donated;
        data[GameTools.ToName(DisplayType.PID)] = gmi.pId;
        return data;
    }

    /// <summary>
    /// Builds a system chat entry for guild membership changes. IsMine is a bool found by parsing
    /// pId to int and comparing it with the local player ID, so a null or non-numeric pId throws
    /// here.
    /// </summary>
    public static ObjectData GetPersonnelInfo(DortaZo.GuildSysInfo data)//行会人事变动信息
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.System;
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.TargetName_S)] = data.targetName;
        objData[GameTools.ToName(DisplayType.PID)] = data.pId;           
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;
        objData[GameTools.ToName(DisplayType.IsMine)] =(int.Parse( data.pId) == GameMgr.Instance.PlayerID);
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        // An empty target id is stored as the int 0, and any other value is stored as the string
        // targetPId, so readers of InstanceID_I get two different value types.
        if (data.targetPId == string.Empty)
        {
            objData[GameTools.ToName(DisplayType.InstanceID_I)] = 0;
        }
        else
        {
            objData[GameTools.ToName(DisplayType.InstanceID_I)] = data.targetPId;
        }

        // Logs the IsMine value as read back through QueryString.
        DebugXL.Log(objData.QueryString(GameTools.ToName(DisplayType.IsMine)) + "  ISMINE");
        return objData;
    
    }
    #endregion

    #region --HeroInfo
	
    /// <summary>
    /// Builds a hero entry from a table row as not owned, with 0 exp at level 1. tdHData must not
    /// be null, since its id is read before any check.
    /// </summary>
    public static ObjectData GetHeroData(TD_HeroData tdHData)
    {
        ObjectData data = new ObjectData();
        return RefreshHeroData(data, tdHData.id, 0, 0, 1);
    }

    /// <summary>
    /// Builds an owned hero entry. The call passes exp before lv to match RefreshHeroData's
    /// parameter order (isHave, exp, lv).
    /// </summary>
    public static ObjectData PlayerInfoGetHeroData(int id, int lv, int exp)
    {
        ObjectData data = new ObjectData();
        return RefreshHeroData(data, id, 1, exp, lv);
    }

    /// <summary>
    /// Fills an owned hero entry from a server HeroInfo and maps newCheck to 1/0.
    /// </summary>
    public static ObjectData RefreshHeroData(this ObjectData oData, HeroInfo heroInfo)
    {
        return RefreshHeroData(oData,heroInfo.id, 1, heroInfo.exp, heroInfo.lv, (heroInfo.newCheck ? 1 : 0));
    }

    /// <summary>
    /// Writes the id, exp, level, new flag and owned flag first, then the table text and win
    /// progress. It returns null if oData is null, if the hero row is missing, or if no level row
    /// exists for lv. In the last two cases the earlier keys are already written.
    /// </summary>
    public static ObjectData RefreshHeroData(this ObjectData oData, int tID, int isHave = 0, int exp = 0, int lv = 1, int isNew = 0)
    {
        if (oData == null) { return null; }
        oData.ID = tID;//设置ID
        oData[GameTools.ToName(DisplayType.TID)] = tID;
        oData[GameTools.ToName(DisplayType.Exp_I)] = exp;


        oData[GameTools.ToName(DisplayType.Level_I)] = lv;
        oData[GameTools.ToName(DisplayType.IsNew_I)] = isNew;
        oData[GameTools.ToName(DisplayType.IsHave_I)] = isHave;

        TD_HeroData databaseInfo = TD_HeroDataManage.Instance.GetTD_HeroData(tID);//再表里查找数据
        if (databaseInfo == null) { return null; }
        oData[GameTools.ToName(DisplayType.Name_S)] = databaseInfo.Name.ToLanguage();
        oData[GameTools.ToName(DisplayType.Icon_S)] = databaseInfo.IconName;

        oData[GameTools.ToName(DisplayType.UnlockLevel_I)] = GetUnlockLevel(tID);//解锁关卡


        oData[GameTools.ToName(DisplayType.Desc_S)] = databaseInfo.HeroDesc.ToLanguage();//英雄描述
        oData[GameTools.ToName(DisplayType.HeroInfo_S)] = databaseInfo.HeroInfo.ToLanguage();
        oData[GameTools.ToName(DisplayType.SkillDesc_S)] = databaseInfo.HeroSkillDesc.ToLanguage();

        TD_HeroLevelData tdHeroLvData = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(lv);//获取等级数据
        if (tdHeroLvData == null) { return null; }//判断是否有数据
        // Count_I and MaxCount_I hold progress inside the current level: exp is a total win count,
        // and each level row's TotalWin is a running total. Example: at lv 3, with TotalWin 10 for
        // level 2 and 25 for level 3, an exp of 14 gives Count_I 4 and MaxCount_I 15.
        if (lv > 1)
        {
            TD_HeroLevelData prevData = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(lv - 1);
            // A missing row for the previous level counts as 0 wins, which gives the same result
            // as level 1.
            int prevTotalWin = prevData == null ? 0 : prevData.TotalWin;
            oData[GameTools.ToName(DisplayType.Count_I)] = exp - prevTotalWin;//当前获胜次数
            oData[GameTools.ToName(DisplayType.MaxCount_I)] = tdHeroLvData.TotalWin - prevTotalWin;//下一等级获胜次数
        }
        else
        {
            // At level 1 no level precedes, so exp and TotalWin are used directly.
            oData[GameTools.ToName(DisplayType.Count_I)] = exp;
            oData[GameTools.ToName(DisplayType.MaxCount_I)] = tdHeroLvData.TotalWin;//下一等级获胜次数
        }
        return oData;
    }

    /// <summary>
    /// Scans the level table in list order and returns the lv of the first row whose ActiveHeroId
    /// equals heroID, or -1 when no row matches.
    /// </summary>
    public static int GetUnlockLevel(int heroID)
    {
        List<TD_LevelData> levelTables = TD_LevelDataManage.Instance.TD_LevelDataList;
        for (int i = 0; i < levelTables.Count; i++)
        {
            if (levelTables[i].ActiveHeroId == heroID) { return levelTables[i].lv; }
        }
        return -1;
    }

    #endregion

    #region --MailInfo

    public static ObjectData GetMailInfoData(MailInfo mailInfoData)
    {
        ObjectData data = new ObjectData();
        return RefreshMailInfodata(data, mailInfoData);
    }

    public static ObjectData GetPveMailInfoData(PVEDataDetail pveMailInfoData)
    {
        ObjectData data = new ObjectData();
        return RefreshPveMailInfoData(data, pveMailInfoData);
    }
    /// <summary>
    /// Fills a PVE mail entry. Unlike RefreshMailInfodata, it passes pushPerson through ToLanguage
    /// and stores the card id list as the same list object. The attached hero is built by
    /// GetHeroData, which needs heroId to exist in the hero table. Each reward becomes one
    /// ObjectData through GetMailRewardData.
    /// </summary>
    public static ObjectData RefreshPveMailInfoData(ObjectData data, PVEDataDetail pveMailInfoData)
    {
        data.ID = pveMailInfoData.pveMailId;//设置ID
        data[GameTools.ToName(DisplayType.InstanceID_I)] = pveMailInfoData.pveMailId;//id
        data[GameTools.ToName(DisplayType.Title_S)] = pveMailInfoData.title;//标题
        data[GameTools.ToName(DisplayType.Context_S)] = pveMailInfoData.context;//内容
        data[GameTools.ToName(DisplayType.PushTime_L)] = pveMailInfoData.pushTime;//发送时间戳
        data[GameTools.ToName(DisplayType.IsRead_B)] = pveMailInfoData.isRead;//是否已读
        data[GameTools.ToName(DisplayType.PushPerson_S)] = pveMailInfoData.pushPerson.ToLanguage();//发送人
        data[GameTools.ToName(DisplayType.MailType_I)] = (int)pveMailInfoData.mailType;
        data[GameTools.ToName(DisplayType.CardList_I_List)] = pveMailInfoData.cards;
        data[GameTools.ToName(DisplayType.HeroData_ObjectData)] = GetHeroData(TD_HeroDataManage.Instance.GetTD_HeroData(pveMailInfoData.heroId));
        //附加奖励
        List<ObjectData> list = new List<ObjectData>();
        for (int i = 0, imax = pveMailInfoData.rewardItems.Count; i < imax; i++)
        {
            list.Add(GetMailRewardData(pveMailInfoData.rewardItems[i]));
        }
        data[GameTools.ToName(DisplayType.ObjectData_List)] = list;
        return data;
    }
    /// <summary>
    /// Fills a normal mail entry with sender, guild, link and reward-claim fields. pushPerson is
    /// stored as received, without localisation. Each mailReward item becomes one entry in
    /// ObjectData_List.
    /// </summary>
    public static ObjectData RefreshMailInfodata(ObjectData data, MailInfo mailInfoData)
    {        
        data.ID = mailInfoData.mailId;//设置ID
        data[GameTools.ToName(DisplayType.InstanceID_I)] = mailInfoData.mailId;//id
        data[GameTools.ToName(DisplayType.Title_S)] = mailInfoData.title;//标题
        data[GameTools.ToName(DisplayType.Context_S)] = mailInfoData.context;//内容
        data[GameTools.ToName(DisplayType.PushPerson_S)] = mailInfoData.pushPerson;//发送人
        data[GameTools.ToName(DisplayType.PushTime_L)] = mailInfoData.pushTime;//发送时间戳
        data[GameTools.ToName(DisplayType.Priority_I)] = mailInfoData.priority;//优先级
        data[GameTools.ToName(DisplayType.IsRead_B)] = mailInfoData.isRead;//是否已读
        data[GameTools.ToName(DisplayType.MailType_I)] = (int)mailInfoData.mailType;//类型

        data[GameTools.ToName(DisplayType.GuildID)] = mailInfoData.familyId;//行会Id
        data[GameTools.ToName(DisplayType.Mail_url_S)] = mailInfoData.mail_url;//邮件中带链接地址
        data[GameTools.ToName(DisplayType.IsGetReward)] = mailInfoData.isGetReward;//是否领取奖励
        //行会头衔
        data[GameTools.ToName(DisplayType.PushPersonFamily_S)] = mailInfoData.familyName;
        //头像id编号
        data[GameTools.ToName(DisplayType.Icon_S)] = mailInfoData.userIcon;
        //行会头像编号
        data[GameTools.ToName(DisplayType.GuildIcon_S)] = mailInfoData.familyIcon;
        
        //附加奖励
        List<ObjectData> list = new List<ObjectData>();
        for (int i = 0, imax = mailInfoData.mailReward.Count; i < imax; i++)
        {
            list.Add(GetMailRewardData(mailInfoData.mailReward[i]));
        }
        data[GameTools.ToName(DisplayType.ObjectData_List)] = list;
        return data;
    }

    //附加奖励
    public static ObjectData GetMailRewardData(ChangeItem mailRewardData)
    {
        // Unlike GetData, reward conversion never returns null; a failed lookup only leaves the
        // icon unset.
        ObjectData data = new ObjectData();
        return RefreshMailRewarddata(data, mailRewardData);
    }
    /// <summary>
    /// Sets TID, Count_I and Type_I from the reward, then picks the icon by type. Gold and gems use
    /// the type's own icon name, and any type other than gold, gems or card gets the fixed name
    /// "UI_card_no". For cards, the table row and the player's CardData are looked up. On success,
    /// TID is replaced with cardData.TID and the icon with TIcon. If either lookup fails, the error
    /// is logged and Icon_S stays unset.
    /// </summary>
    public static ObjectData RefreshMailRewarddata(this ObjectData data, ChangeItem mailRewardData)
    {        
        data[GameTools.ToName(DisplayType.TID)] = mailRewardData.id;//id
        data[GameTools.ToName(DisplayType.Count_I)] = mailRewardData.num;//数量     
        data[GameTools.ToName(DisplayType.Type_I)] = (int)mailRewardData.type;//消费类型
        switch (mailRewardData.type)
        {
            case CHANGETYPE.GOLD:
                data[GameTools.ToName(DisplayType.Icon_S)] = mailRewardData.type.ToIconName();
                break;
            case CHANGETYPE.GEMS:
                data[GameTools.ToName(DisplayType.Icon_S)] = mailRewardData.type.ToIconName();
                break;
            case CHANGETYPE.CARD:
                //从static表中读取数据
                TD_CardsData tdData = TD_CardsDataManage.Instance.GetTD_CardsData(mailRewardData.id);
                if (tdData == null)
                {
                    GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshMailRewarddata.tdCardData is not exist id = " + mailRewardData.id);
                }
                else
                {
                    // The player's card is found by the row's group id together with the reward
                    // id.
                    CardData cardData = GameMgr.Instance.GetCardData(tdData.CardGroupID, mailRewardData.id);
                    if (cardData == null) { GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshMailRewarddata.cardData is not exist"); }
                    else
                    {
                        data[GameTools.ToName(DisplayType.TID)] = cardData.TID;//id
                        data[GameTools.ToName(DisplayType.Icon_S)] = cardData.TIcon;
                    }
                }
                break;
            default:
                data[GameTools.ToName(DisplayType.Icon_S)] = "UI_card_no";
                break;
        }
        return data;
    }
    #endregion

    #region --chest
    /// <summary>
    /// 玩家登陆获得的商城card数据
    /// </summary>
    /// <param name="isCanBuy"></param> Sv没有发此数据，是客户端自己添加的属性，代表是否可以购买
    public static ObjectData GetMallCardData(int index, MallCardShow mCardData, bool isCanBuy = true)
    {
        ObjectData data = new ObjectData();
        return RefreshMallCardData(data, index, mCardData, isCanBuy);
    }

    /// <summary>
    /// Starts from the card fields of cardTId with count 0 and not new, then overrides ID with the
    /// slot index and adds price and purchase-limit keys. cardTId must pass RefreshCardData (an id
    /// above 1000 with a rarity row). Otherwise data becomes null and the ID assignment on the next
    /// line throws NullReferenceException.
    /// </summary>
    public static ObjectData RefreshMallCardData(this ObjectData data, int index, MallCardShow mCardData, bool isCanBuy = true)
    {
        data = RefreshCardData(data, mCardData.cardTId, 0, 0);//卡牌数据
        // Using index rather than CardGroupID keeps two mall slots of the same card group apart.
        data.ID = index;//玩家唯一
        data[GameTools.ToName(DisplayType.Price_I)] = mCardData.price;//价格
        data[GameTools.ToName(DisplayType.BeLeftNum)] = mCardData.beLeftNum;//可购买次数
        data[GameTools.ToName(DisplayType.BeLeftNumMax)] = mCardData.beLeftNumMax;
        data[GameTools.ToName(DisplayType.Type_I)] = (int)ItemDropType.Card;

        // isCanBuy comes from the client, not from the server message, and defaults to true.
        data[GameTools.ToName(DisplayType.IsCanBuy_B)] = isCanBuy;//是否能购买
        data[GameTools.ToName(DisplayType.PriceAll_I)] = mCardData.priceAll;
        return data;
    }

    //商城的箱子ChestData
    public static ObjectData GetMallChestData(MallChestShow mChestData)
    {
        ObjectData data = new ObjectData();
        return RefreshMallChestData(data, mChestData);
    }
    /// <summary>
    /// Fills a mall chest entry from the item table. A missing item row is logged and returns null
    /// before anything is written. Type_I is set to ItemDropType.Chest so views can tell chests
    /// from mall cards.
    /// </summary>
    public static ObjectData RefreshMallChestData(this ObjectData data, MallChestShow mChestData)
    {
        TD_ItemData iData = TD_ItemDataManage.Instance.GetTD_ItemData(mChestData.chestId);
        if (iData == null) { GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshMallChestData. iData is not exist! itemID = " + mChestData.chestId); return null; }
        data.ID = mChestData.chestId;//id
        data[GameTools.ToName(DisplayType.InstanceID_I)] = mChestData.chestId;//id
        data[GameTools.ToName(DisplayType.Name_S)] = iData.Name.ToLanguage();//箱子类型名称    
        data[GameTools.ToName(DisplayType.Icon_S)] = iData.Model;//模型
        data[GameTools.ToName(DisplayType.Arena_I)] = iData.CompetitiveLevel;//竞技场等级
        data[GameTools.ToName(DisplayType.Price_I)] = mChestData.price;//价格
        data[GameTools.ToName(DisplayType.Type_I)] = (int)ItemDropType.Chest;
        return data;
    }
    /// <summary>
    /// 玩家购买时的ChestData
    /// </summary>
    /// <param name="id">id from table chest</param>
    /// <returns></returns>
    public static ObjectData GetChestInfoObjectData(int id)//箱子信息
    {
        // Builds chest info from the item table alone. Price is split on ':': "2:300" gives Type_I
        // 2 and Price_I 300. Parts after the second are ignored, fewer than two parts leave both
        // keys unset, and a non-numeric part makes int.Parse throw.
        ObjectData data = new ObjectData();
        TD_ItemData iData = TD_ItemDataManage.Instance.GetTD_ItemData(id);
        if (iData == null) { GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::GetChestInfoObjectData. iData is not exist! itemID = " + id); return null; }
        data.ID = id;
        data[GameTools.ToName(DisplayType.InstanceID_I)] = id;
        data[GameTools.ToName(DisplayType.Name_S)] = iData.Name.ToLanguage();
        data[GameTools.ToName(DisplayType.Icon_S)] = iData.Model;
        data[GameTools.ToName(DisplayType.Arena_I)] = iData.CompetitiveLevel;
        string[] temp = iData.Price.Split(':');
        if (temp.Length >= 2)
        {
            data[GameTools.ToName(DisplayType.Price_I)] = int.Parse(temp[1]);
            data[GameTools.ToName(DisplayType.Type_I)] = int.Parse(temp[0]);
        }
        return data;
    }
    #endregion

    #region --Counter数据

    public static ObjectData GetGoldData(int count)
    {
        ObjectData data = new ObjectData();
        return RefreshGoldData(data, count);
    }
    /// <summary>
    /// Only the amount is stored, under Count_I; gold has no id here.
    /// </summary>
    public static ObjectData RefreshGoldData(this ObjectData data, int getCount)
    {       
        data[GameTools.ToName(DisplayType.Name_S)] = LocalizationManager.Gold;
        data[GameTools.ToName(DisplayType.Icon_S)] = ItemDropType.Gold.ToMoneyIconName_M();
        data[GameTools.ToName(DisplayType.Count_I)] = getCount;
        return data;
    }

    public static ObjectData GetGemsData(int count)
    {
        ObjectData data = new ObjectData();
        return RefreshGemsData(data, count);
    }
    public static ObjectData RefreshGemsData(this ObjectData data, int getcount)
    {
        data[GameTools.ToName(DisplayType.Name_S)] =LocalizationManager.Gems;
        data[GameTools.ToName(DisplayType.Icon_S)] = ItemDropType.Gems.ToMoneyIconName_M();
        data[GameTools.ToName(DisplayType.Count_I)] = getcount;
        return data;
    }

    /// <summary>
    /// Unlike the gold and gems versions, this sets no Name_S for exp.
    /// </summary>
    public static ObjectData RefreshExpData(this ObjectData data, int exp)
    {
        data[GameTools.ToName(DisplayType.Icon_S)] = ItemDropType.Exp.ToMoneyIconName_M();
        data[GameTools.ToName(DisplayType.Count_I)] = exp;
        return data;
    }

    #endregion

    #region --卡包数据
    public static ObjectData GetCardPackageData(int id)
    {
        ObjectData data = new ObjectData();
        return RefreshCardPackageData(data, id);
    }
    /// <summary>
    /// Builds a card package entry. ID, InstanceID_I and PackageID_I all equal id, Quality_I is
    /// fixed at 1, and the item row supplies the icon and SelectDrop. SelectDrop is a ';'-joined
    /// list of "type:tID:count" entries. Any entry that fails to parse or resolve makes the whole
    /// method return null, and so does an empty segment left by a trailing ';'.
    /// </summary>
    public static ObjectData RefreshCardPackageData(this ObjectData data, int id)
    {
        data.ID = id;//玩家唯一ID
        data[GameTools.ToName(DisplayType.InstanceID_I)] = id; //id
        
        data[GameTools.ToName(DisplayType.PackageID_I)] = id; //包id
        data[GameTools.ToName(DisplayType.Quality_I)] = 1;

        TD_ItemData iData = TD_ItemDataManage.Instance.GetTD_ItemData(id);

        if (iData == null) { GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshCardPackageData.tdItemData is not exist! id = " + id); return null; }
        data[GameTools.ToName(DisplayType.Icon_S)] = iData.Icon;//图标
        string selectionDrop = iData.SelectDrop;
        if (string.IsNullOrEmpty(selectionDrop))
        {
            GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshCardPackageData.selectionDrop is null or empty!");
            return null;
        }
        List<ObjectData> list = new List<ObjectData>();
        string[] dropStr = selectionDrop.Split(';');
        for (int i = 0, imax = dropStr.Length; i < imax; i++)
        {
            string[] str2 = dropStr[i].Split(':');
            int type1;
            int tID;
            int count;
            // Each entry needs at least three integer fields; extra fields are ignored.
            if (str2.Length < 3 || !int.TryParse(str2[0], out type1) || !int.TryParse(str2[1], out tID) || !int.TryParse(str2[2], out count))
            {
                GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshCardPackageData.str2 can not parse!");
                return null;
            }
            // GetData returns null only when its card or package refresh fails, and such entries
            // are skipped instead of stopping the whole package.
            ObjectData drop = GetData((CHANGETYPE)type1, tID, count);
            if (drop != null)
            {
                // The tID is looked up in the card table whatever the entry type is, so a drop
                // whose id has no card row makes the package return null.
                TD_CardsData tdCardData = TD_CardsDataManage.Instance.GetTD_CardsData(tID);
                if (tdCardData == null) { GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::RefreshCardPackageData.tdCardData is not exist! id = " + tID); return null; }
                CardData card = GameMgr.Instance.GetCardData(tdCardData.CardGroupID, tdCardData.CardID);//检查用户拥有的真实数量
                // Count_I is rewritten with the number of this card the player owns, and the count
                // from SelectDrop is kept under the raw key "GetCount". For an entry with tID 1501
                // and count 2, Count_I shows the owned total and GetCount holds 2.
                RefreshCardData(drop, tID, card.Number, 0);                
                drop["GetCount"] =count;
                list.Add(drop);
            }
        }
        data[GameTools.ToName(DisplayType.ObjectData_List)] = list;

        return data;
    }
    #endregion

    #region --查看玩家个人信息
    /// <summary>
    /// Builds another player's profile. The guild icon id is resolved through the head-portrait
    /// table, the same table used for player icons. A missing guild icon row logs an error and
    /// leaves GuildIcon_S unset, while a missing player icon stores an empty string. Deck cards go
    /// through GetCardData, so an invalid id adds a null to the list. The hero entry is owned, at
    /// the level and exp the server sent.
    /// </summary>
    public static ObjectData GetPlayerInfo(S2CPlayerInfo data)//查看玩家个人信息
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.Level_I)] = data.level;
        objData[GameTools.ToName(DisplayType.Arena_I)] = data.arean;
        objData[GameTools.ToName(DisplayType.Trophy_I)] = data.trophy;
        objData[GameTools.ToName(DisplayType.GuildID)] = data.guildId;
        objData[GameTools.ToName(DisplayType.MemberLV)] = (int)data.guildLv;
        objData[GameTools.ToName(DisplayType.GuildName_S)] = data.guildName;
        var data1 = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.guildIcon);
        if (data1 != null)
        {
            objData[GameTools.ToName(DisplayType.GuildIcon_S)] = data1.IconName;
        }
        else { UnityEngine.Debug.LogError("No Head Data"); }
        
        objData[GameTools.ToName(DisplayType.GetCardCount_I)] = data.state.cardSum;
        objData[GameTools.ToName(DisplayType.CurrentHeroID_I)] = data.hero;
        objData[GameTools.ToName(DisplayType.Tag)] = data.playerTag;
        objData[GameTools.ToName(DisplayType.DonateNum_I)] = data.state.donateCardSum;
        objData[GameTools.ToName(DisplayType.WinNum_I)] = data.state.win;
        objData[GameTools.ToName(DisplayType.ThreeStars_I)] = data.state.winThree;
        objData[GameTools.ToName(DisplayType.TrophyMax_I)] = data.state.trophyMax;
        objData[GameTools.ToName(DisplayType.FavouriteCardTID_I)] = data.alwaysUsedCard;
        objData[GameTools.ToName(DisplayType.LastLegendRanking_I)] = data.lastRanking;
        objData[GameTools.ToName(DisplayType.BestLegendRanking_I)] = data.bestRaceRank;
        objData[GameTools.ToName(DisplayType.LegendTrophy_I)] = data.legendTrophy;
        var playerData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.icon);
        objData[GameTools.ToName(DisplayType.Icon_S)] = (playerData != null) ? playerData.IconName : string.Empty;
        
        List<ObjectData> cards = new List<ObjectData>();
        for (int i = 0, imax = data.cardDeck.Count; i < imax; i++)
        {
            cards.Add(GetCardData(data.cardDeck[i], 0,0));//isNew
        }
        objData[GameTools.ToName(DisplayType.ObjectData_List)] = cards;
        objData[GameTools.ToName(DisplayType.HeroData_ObjectData)] = PlayerInfoGetHeroData(data.hero,data.heroLv,data.heroExp);
        return objData;
    }
    /// <summary>
    /// Builds a profile for an NPC battle record, using fixed values where the record has none:
    /// arena 1, member level 0, the literal tag "opd2c", and the local player's own head portrait
    /// as icon. The cards list is stored as the same list object under CardList_I_List and is also
    /// converted into card entries. heroid must exist in the hero table for GetHeroData.
    /// </summary>
    public static ObjectData GetNpcInfo(RecordUserData data)//查看NPC个人信息
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Name_S)] = data.uname;
        objData[GameTools.ToName(DisplayType.Level_I)] = data.lv;
        objData[GameTools.ToName(DisplayType.Arena_I)] = 1;
        objData[GameTools.ToName(DisplayType.Trophy_I)] = data.tropy;
        objData[GameTools.ToName(DisplayType.GuildID)] = data.guildid;
        objData[GameTools.ToName(DisplayType.MemberLV)] = 0;
        objData[GameTools.ToName(DisplayType.GuildName_S)] = data.guildname;        
        objData[GameTools.ToName(DisplayType.GuildIcon_S)] = data.guildicon;

        objData[GameTools.ToName(DisplayType.GetCardCount_I)] = data.npcext.cartnum;
        objData[GameTools.ToName(DisplayType.CurrentHeroID_I)] = data.npcext.heroid;
        objData[GameTools.ToName(DisplayType.Tag)] = "opd2c";
        objData[GameTools.ToName(DisplayType.Icon_S)] = GameMgr.Instance.QueryString(DataType.HeadPortrait_S);
        objData[GameTools.ToName(DisplayType.DonateNum_I)] = data.npcext.donatenum;
        objData[GameTools.ToName(DisplayType.WinNum_I)] = data.npcext.winnum;
        objData[GameTools.ToName(DisplayType.ThreeStars_I)] = data.npcext.threestars;
        objData[GameTools.ToName(DisplayType.TrophyMax_I)] = data.npcext.trophymax;
        objData[GameTools.ToName(DisplayType.FavouriteCardTID_I)] = data.npcext.cardid;
        List<int> list = data.cards;
        objData[GameTools.ToName(DisplayType.CardList_I_List)] = list;
        List<ObjectData> cards = new List<ObjectData>();
        for (int i = 0, imax = data.cards.Count; i < imax; i++)
        {
            cards.Add(GetCardData(data.cards[i], 0,0));//isNew
        }
        objData[GameTools.ToName(DisplayType.ObjectData_List)] = cards;
        objData[GameTools.ToName(DisplayType.HeroData_ObjectData)] = GetHeroData(TD_HeroDataManage.Instance.GetTD_HeroData(data.npcext.heroid));
        return objData;
    }
    #endregion --查看玩家个人信

    #region -套路
    /// <summary>
    /// Builds a shared battle video chat entry. All fighters of the record are converted, with no
    /// Owner or Guest split, and InstanceID_I carries the record id.
    /// </summary>
    public static ObjectData GetVideoShareData(GuildVideoShareInfo data)
    {
        RecordTitleData RecordTitleData = data.record;
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Desc_S)] = data.shareContent;
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        objData[GameTools.ToName(DisplayType.PID)] = data.pId;
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.Video;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;

        List<ObjectData> list = new List<ObjectData>();
        for (int i = 0; i < RecordTitleData.fighters.Count; i++)
        {
            list.Add(GetRecordData(RecordTitleData.fighters[i]));
        }
        objData[GameTools.ToName(DisplayType.ObjectData_List)] = list;
        objData[GameTools.ToName(DisplayType.InstanceID_I)] = RecordTitleData.id;
        return objData;
    
    }
    #endregion

    #region --战报
    public static ObjectData GetRecordData(RecordUserData recordUserData)
    {
        ObjectData data = new ObjectData();
        return RefreshRecorUserDatadata(data, recordUserData);
    }
    public static ObjectData RefreshRecorUserDatadata(this ObjectData data, RecordUserData recordUserData)
    {
        data[GameTools.ToName(DisplayType.GuildName_S)] = recordUserData.guildname;
        data[GameTools.ToName(DisplayType.Trophy_I)] = recordUserData.tropy;
        data[GameTools.ToName(DisplayType.Name_S)] = recordUserData.uname;
        data[GameTools.ToName(DisplayType.WinStart_I)] = recordUserData.winstar;
        data[GameTools.ToName(DisplayType.CardList_I_List)] = recordUserData.cards;
        // Level and hero id are fixed at 1 for every record instead of being read from it.
        data[GameTools.ToName(DisplayType.Level_I)] = 1;
        data[GameTools.ToName(DisplayType.CurrentHeroID_I)] = 1;
        data[GameTools.ToName(DisplayType.PID)] = recordUserData.userid;
        data[GameTools.ToName(DisplayType.GuildIcon_S)] = recordUserData.guildicon;
        data[GameTools.ToName(DisplayType.GuildID)] = recordUserData.guildid;

        List<ObjectData> cards = new List<ObjectData>();
        for (int i = 0, imax = recordUserData.cards.Count; i < imax; i++)
        {
            cards.Add(GetCardData(recordUserData.cards[i], 0,0));//isNew
        }
        data[GameTools.ToName(DisplayType.ObjectData_List)] = cards;
        // When npcext is set, HeroData_ObjectData holds the whole GetNpcInfo profile, which
        // converts the same card list a second time.
        if (recordUserData.npcext != null)
        {
            data[GameTools.ToName(DisplayType.HeroData_ObjectData)] = GetNpcInfo(recordUserData);
        }
        return data;
    }

    /// <summary>
    /// Builds a guild card-request chat entry. The caller's PID argument, 0 by default, is stored
    /// as InstanceID_I, while the requester's id goes under PID.
    /// </summary>
    public static ObjectData GetRequestCardInfo(DortaZo.GuildReqCard data, int PID = 0)//获取请求卡牌事件通知
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.Request;
        objData[GameTools.ToName(DisplayType.CardID)] = data.cardId;
        objData[GameTools.ToName(DisplayType.TID)] = data.cardTId;
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;
        objData[GameTools.ToName(DisplayType.Donated)] = data.donateNum;
        objData[GameTools.ToName(DisplayType.Obtain)] = data.obtainNum;

        // Logs the request counts and ids; limitCount appears in this log but is not stored.
        DebugXL.Log(data.obtainNum + " || "+ data.limitCount + " || " + data.obtainMax+ "  cardid " + data.cardId + "  my cardTD" + data.cardTId + " PID = " + PID + " dataPID = " + data.pId);
        objData[GameTools.ToName(DisplayType.ObtainLimit)] = data.obtainMax;
        objData[GameTools.ToName(DisplayType.PID)] = data.pId;
        objData[GameTools.ToName(DisplayType.InstanceID_I)] = PID;
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        return objData;
    }
    #endregion

    #region --军团聊天
    /// <summary>
    /// Builds a guild chat message. IsMine compares pId with PlayerID directly, without the
    /// int.Parse that GetPersonnelInfo uses.
    /// </summary>
    public static ObjectData GetTalkInfo(DortaZo.GuildChat data)//获取军团聊天信息
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.Chat;
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;
        objData[GameTools.ToName(DisplayType.Context_S)] = data.content;
        objData[GameTools.ToName(DisplayType.MemberLV)] = (int)data.memberLv;
        objData[GameTools.ToName(DisplayType.IsMine)] = (data.pId == GameMgr.Instance.PlayerID);//判断是否是自己的ID
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        objData[GameTools.ToName(DisplayType.PID)] = data.pId;
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        DebugXL.Log(objData.QueryString(GameTools.ToName(DisplayType.IsMine)) + "  ISMINE");
        return objData;
    }
    #endregion

    /// <summary>
    /// Splits on ';' and converts each part with GetChangeItem, skipping parts that yield null.
    /// When StringParseTools.Get returns null, the result is an empty list.
    /// </summary>
    public static List<ChangeItem> GetChangeItems(string rewardsStr)//获取可变参列表
    {
        List<ChangeItem> changeItemList = new List<ChangeItem>();
        StringParseTools sPT = StringParseTools.Get(rewardsStr, ';');
        if (sPT != null)
        {
            for (int i = 0, imax = sPT.Count(1); i < imax; i++)
            {
                ChangeItem data = GetChangeItem(sPT.QueryString(i));
                if (data != null) { changeItemList.Add(data); }
            }
        }
        return changeItemList;
    }
    /// <summary>
    /// 根据字符串得到一个ChangeItem数据
    /// </summary>
    /// <param name="dataStr">1700:7:1</param>
    /// <returns></returns>
    public static DortaZo.ChangeItem GetChangeItem(string dataStr)
    {
        // Fields are read in the order type, id, num. Fewer than three parts return null, and
        // extra parts are ignored.
        StringParseTools sPT = StringParseTools.Get(dataStr, ':');
        if (sPT.Count(1) < 3) { return null; }
        ChangeItem data = new ChangeItem();
        data.type = (CHANGETYPE)sPT.QueryInt(0);
        data.id = sPT.QueryInt(1);
        data.num = sPT.QueryInt(2);
        return data;
    }

    /// <summary>
    /// 根据服务器发送的协议得到数据链表
    /// </summary>
    /// <param name="rewardsStr">1700:7:1;500:0:15</param>
    /// <returns></returns>
    public static List<ObjectData> GetDatas(string rewardsStr)
    {
        // Unlike GetChangeItems, this keeps malformed parts: GetData(string) returns an empty
        // ObjectData for them. Only card or package entries whose refresh returns null are
        // skipped.
        List<ObjectData> dataList = new List<ObjectData>();
        StringParseTools sPT = StringParseTools.Get(rewardsStr, ';');
        if (sPT != null)
        {
            for (int i = 0,imax = sPT.Count(1); i < imax; i++)
            {
                ObjectData data = GetData(sPT.QueryString(i));
                if(data!=null){dataList.Add(data);}                
            }
        }
        return dataList;
    }



    /// <summary>
    /// 根据字符串得到一个（ObjectData）数据 同时刷新了Count
    /// </summary>
    /// <param name="dataStr">1900:7:5</param>
    /// <returns></returns>
    public static ObjectData GetData(string dataStr)
    {
        ObjectData data = new ObjectData();
        StringParseTools sPT = StringParseTools.Get(dataStr, ':');
        // Malformed input yields an empty ObjectData instead of null, so callers cannot detect it
        // with a null check.
        if (sPT.Count(1) < 3) { return data; }
        return RefreshData(data, (CHANGETYPE)sPT.QueryInt(0), sPT.QueryInt(1), sPT.QueryInt(2));
    }

    public static ObjectData GetData(ChangeItem changeitem)
    {
        return GetData(changeitem.type,changeitem.id,changeitem.num);
    }

    public static ObjectData GetData(CHANGETYPE type, int id, int count)
    {       
        ObjectData data = new ObjectData();
        return RefreshData(data, type, id, count);
    }
    /// <summary>
    /// Type_I is written before the dispatch, so it stays on oData even when a refresher then
    /// returns null. Gold, gems and exp ignore id, and card packages ignore count. An unhandled
    /// type is logged and returns a new empty ObjectData, which discards oData and its Type_I.
    /// </summary>
    public static ObjectData RefreshData(ObjectData oData,CHANGETYPE type, int id, int count)
    {
        oData[GameTools.ToName(DisplayType.Type_I)] = (int)type;
        switch (type)
        {
            case CHANGETYPE.GOLD:
                return RefreshGoldData(oData, count);
            case CHANGETYPE.GEMS:
                return RefreshGemsData(oData, count);
            case CHANGETYPE.EXP:
                return RefreshExpData(oData, count);
            case CHANGETYPE.CARD:
                // Cards are refreshed as not new, and count goes to Count_I.
                return RefreshCardData(oData, id, count, 0);
            case CHANGETYPE.CARD_PACKAGE:
                return RefreshCardPackageData(oData, id);
            default:
                GameLog.LogError(GameLog.GameLogType.Normal, "[Error]Formatfactory::Get. Untreated DortaZo.CHANGETYPE. type = " + type);
                return new ObjectData();
        }        
    }

    /// <summary>
    /// Works like GetPersonnelInfo but sets no IsMine, and stores targetPId under InstanceID_I as
    /// received, even when it is empty.
    /// </summary>
    public static ObjectData GetPersonnelInfo2(GuildSysInfo data)
    {
        ObjectData objData = new ObjectData();
        objData[GameTools.ToName(DisplayType.GuildType)] = (int)data.type;
        objData[GameTools.ToName(DisplayType.Type_I)] = (int)ChatType.System;
        objData[GameTools.ToName(DisplayType.TargetName_S)] = data.targetName;
        objData[GameTools.ToName(DisplayType.PID)] = data.pId;
        objData[GameTools.ToName(DisplayType.Name_S)] = data.name;
        objData[GameTools.ToName(DisplayType.StartTime)] = data.time;
        objData[GameTools.ToName(DisplayType.InstanceID_I)] = data.targetPId;
        objData[GameTools.ToName(DisplayType.Index)] = data.index;
        return objData;
    }

}
