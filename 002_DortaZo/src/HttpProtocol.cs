/*
 * Builds, sends and decodes the game's HTTP request and reply messages. Each Send_ method fills a
 * protobuf request, usually stamped with the stored session token, and prefixes it with a two-byte
 * big-endian message ID through AddMsgID. It then hands the bytes to HttpMessageManager.Push
 * together with the handler that decodes the matching reply. Each handler casts the reply to a
 * byte array, skips the same two-byte ID and deserializes the body, then writes the result into
 * GameMgr, the UI managers or the Messenger event bus. Many handlers end by re-requesting player
 * properties and the full card list, so local totals follow the server after a change. Login
 * applies the whole account snapshot and then opens the socket connection to the gate server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using UnityEngine;
using DortaZo;
using System.Net;
using Summoner;

public static class HttpProtocol
{
    /// <summary>
    /// Chooses the server base address by app mode: Debug and DebugUpdate use the HTTP server URL
    /// from Config, and every other mode uses the game URL from the version analysis data. It is
    /// read when role data is submitted to the SDK after login and when the SDK check request is
    /// logged.
    /// </summary>
    public static string URL
    {
        get
        {
            if (Config.AppMode == AppMode.Debug || Config.AppMode == AppMode.DebugUpdate)
            {
                return Config.Instance.HTTPServerURL;
            }
            else
            {
                return VersionsFCAnalysis.Instance.GameUrl;
            }
        }
    }

    //消息号长度
    public static int MsgIDLength { get { return BitConverter.GetBytes((short)MsgCmdDef.MSGID_MAX).Length; } }

    /// <summary>
    /// Carries a value from Send_C2SActivityTotal to its reply: when true, the reply also
    /// initialises all activity data. There is a single static copy, so if a second call is made
    /// before the first reply is handled, the value from the latest call decides what both replies
    /// do.
    /// </summary>
    private static bool _isInitAllTask = false;


    #region 0    GS2CErrorEvent

    /// <summary>
    /// Holds the activity of the latest growth-fund purchase request. The purchase reply is not
    /// decoded, so its handler uses this value to query that fund again.
    /// </summary>
    private static int ActivityID;

    //服务器通知发生报错
    public static Action GetS2CErrorEvent(ErrorCode errorCode)
    {
        // Maps a server error code to a follow-up action. Only LOGIN has one, which broadcasts the
        // ToEndGame input on the GameFSMInputEvent channel. Every other code returns null, so
        // callers must check for null before invoking the result.
        switch (errorCode)
        {
            case ErrorCode.LOGIN:
                return () => Messenger<GameInputType>.Broadcast("GameFSMInputEvent", GameInputType.ToEndGame);
            default:
                return null;
        }
    }

    #endregion

    #region 1    协议方法

    /// <summary>
    /// Frames an outgoing message as the two ID bytes, high byte first, followed by the serialized
    /// body unchanged. For example, ID 0x1234 with a 3-byte body gives 5 bytes: 0x12, 0x34, then
    /// the body. Replies carry the same two-byte header, which is why every handler skips
    /// MsgIDLength bytes before decoding.
    /// </summary>
    private static byte[] AddMsgID(byte[] arry, ushort id)
    {
        List<byte> msglist = new List<byte>();
        msglist.AddRange(Short2Bytes(id));
        msglist.AddRange(arry);
        return msglist.ToArray();
    }

    //消息转化为字节
    public static byte[] Short2Bytes(ushort id)
    {
        // Returns the same two big-endian bytes as Ushort2ByteList, as an array that can be placed
        // at the head of a message.
        return Ushort2ByteList(id).ToArray();
    }

    public static List<byte> Ushort2ByteList(ushort id)
    {
        var bytelist = new List<byte>();
        // The high byte comes first: shifting right by 8 keeps bits 8 to 15, so 0x1A4A gives 0x1A.
        bytelist.Add((byte)(id >> 8));
        // The byte cast keeps only the low 8 bits, so 0x1A4A gives 0x4A. Together with the line
        // above, this is big-endian order.
        bytelist.Add((byte)(id));
        return bytelist;
    }

    //字节转化为消息
    public static ushort Bytes2Short(this byte[] datas)
    {
        // Null input, or input shorter than the two-byte header, returns 0 instead of throwing, so
        // 0 also serves as "no ID". Any bytes after the first two are ignored.
        if (datas == null || datas.Length < MsgIDLength)
            return 0;

        // Rebuilds the value written by Ushort2ByteList. For example, {0x12, 0x34} gives (0x12 <<
        // 8) | 0x34 = 0x1234, which is 4660.
        return (ushort)((datas[0] << 8) | datas[1]);
    }

    public static ushort ToMsgID(this MsgCmdDef msgCmdDef)
    {
        // Casts the command enum to the 16-bit value that AddMsgID writes into the header.
        return (UInt16)msgCmdDef;
    }

    #endregion

    #region 2    Msg_S2CAchGetReward

    public static void Send_C2SAchGetReward(int achID)
    {
        C2SAchGetReward pak = new C2SAchGetReward();
        // Every request that carries a token reads it from Token_S, which Msg_S2C_SDKCheck stores.
        // Any request sent before that reply has been handled uses whatever value is stored at
        // that moment.
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.achId = achID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] achPak = AddMsgID(data, MsgCmdDef.HTTP_ACHIEVEMENT_GET.ToMsgID());
        // Passes the message name, the framed bytes and the handler that decodes the matching
        // reply.
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACHIEVEMENT_GET.ToString(), achPak, Msg_S2CAchGetReward);
    }

    private static void Msg_S2CAchGetReward(object data)
    {
        // The handler expects the reply as a byte array. Any other object makes the cast produce
        // null, and the Length read on the next line then throws.
        var bytes = data as byte[];
        // The body length excludes the two-byte ID header, so a 20-byte reply has an 18-byte body.
        var dataLenth = bytes.Length - MsgIDLength;
        // Passes the body length and the header size so that the ID bytes are skipped. Every
        // handler below decodes its reply the same way, each with its own reply type.
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CAchGetReward>(bytes, dataLenth, MsgIDLength);

        // After the achievement manager records the reward, player properties and the full card
        // list are re-requested so that currencies and cards match what the server granted.
        AchievementManager.Instance.RewardReturn(pak);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
        Send_C2SCardAll();
    }

    #endregion

    #region 3    S2CFirstRechargeGift

    /// <summary>
    /// 发送 C2S首次充值福利
    /// </summary>
    /// <param name="packageList">gl礼包id</param>
    public static void Send_C2SFirstRechargeGift(int activityID, bool isShowUI, List<CardPackageReward> packageList = null, int getOrReceive = 1)
    {
        // getOrReceive defaults to 1. Only a reply whose getOrReceive is 2 leads to the reward
        // display and the resync in the handler.
        C2SFirstRechargeGift pak = new C2SFirstRechargeGift();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;
        pak.getOrReceive = getOrReceive;
        // A null package list sends no card packages. A list that is given is copied into the
        // request's repeated field.
        if (packageList != null)
        {
            pak.cardPackList.AddRange(packageList);
        }

        byte[] data = ProtobufHelper.Serialize<C2SFirstRechargeGift>(pak);
        byte[] FirstRechargeGiftPak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_FIRST_RECHARGE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_FIRST_RECHARGE.ToString(), FirstRechargeGiftPak, Msg_S2CFirstRechargeGift);
    }

    private static void Msg_S2CFirstRechargeGift(byte[] data)
    {
        var bytes = data;
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CFirstRechargeGift>(bytes, dataLenth, MsgIDLength);
        // The decoded reply is stored under the activity ID the reply itself reports, whatever
        // activityID was sent.
        ActivityMainBoardManager.Instance.SetActivity(pak.activityId, pak);

        if(pak.getOrReceive == 2)//领取 领取奖励后同步消息
        {
            // Shows the granted items before properties and cards are re-requested, then logs the
            // Activity_FirstCharge analytics event.
            GameMgr.Instance.ShowReward(pak.items);

            Send_C2SPlayerProperty();
            Send_C2SCardAll();

            GameMgr.Instance.CustomEvent("Activity_FirstCharge");
        }
    }
    #endregion

    #region 4    Msg_S2CFirstBuyDouble

    /// <summary>
    /// C2S 首冲双倍购买
    /// </summary>
    public static void Send_C2SFirstBuyDouble(int activityID, bool isShowUI)
    {
        // Sends only the token and the activity ID; the reply replaces the stored data for that
        // activity.
        C2SFirstBuyDouble pak = new C2SFirstBuyDouble();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] FirstBuyDoublePak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_FIRST_RECHARGE_DOUBLE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_FIRST_RECHARGE_DOUBLE.ToString(), FirstBuyDoublePak, Msg_S2CFirstBuyDouble);
    }

    private static void Msg_S2CFirstBuyDouble(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CFirstBuyDouble>(bytes, dataLenth, MsgIDLength);
        ActivityMainBoardManager.Instance.SetActivity(pak.activityId, pak);
    }
    #endregion

    #region 5    S2CMonthlyPackage

    /// <summary>
    /// C2S 月卡购买
    /// </summary>
    public static void Send_C2SMonthlyPackage(int activityID, bool isShowUI)
    {
        C2SMonthlyPackage pak = new C2SMonthlyPackage();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] MonthlyPackagePak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_MONTHLY_PACKAGE_SHOW.ToMsgID());
        // This call passes the MsgCmdDef value itself to Push, while some other sends pass its
        // ToString() name. Both forms are used throughout this class.
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_MONTHLY_PACKAGE_SHOW, MonthlyPackagePak, Msg_S2CMonthlyPackage);
    }

    private static void Msg_S2CMonthlyPackage(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMonthlyPackage>(bytes, dataLenth, MsgIDLength);
        ActivityMainBoardManager.Instance.SetActivity(pak.activityId, pak);
    }
    #endregion

    #region 6    S2CActivityTotal

    /// <summary>
    /// C2S 数量统计
    /// </summary>
    public static void Send_C2SActivityTotal(bool isInitAllTask = false)
    {
        // The flag must be stored before the request is queued so that the reply handler can read
        // it.
        _isInitAllTask = isInitAllTask;

        C2SActivityTotal pak = new C2SActivityTotal();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] ActivityTotalPak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_TOTAL.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_TOTAL, ActivityTotalPak, Msg_S2CActivityTotal);
    }

    private static void Msg_S2CActivityTotal(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CActivityTotal>(bytes, dataLenth, MsgIDLength);

        // The tab buttons are refreshed from every total reply. Full activity initialisation
        // follows only when the latest Send_C2SActivityTotal call asked for it.
        ActivityMainBoardManager.Instance.SetTabBtnInfos(pak.total);

        if (_isInitAllTask)
        {
            ActivityMainBoardManager.Instance.InitActivityData();
        }
    }
    #endregion

    #region 7    SeC2SGrowthFund

    /// <summary>
    /// C2S 成长基金
    /// </summary>
    public static void Send_C2SGrowthFund(int activityID, bool isShowUI)
    {
        C2SGrowthFund pak = new C2SGrowthFund();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] GrowthFundPak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_GROWTH_FUND.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_GROWTH_FUND, GrowthFundPak, Msg_S2CGrowthFund);
    }

    private static void Msg_S2CGrowthFund(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGrowthFund>(bytes, dataLenth, MsgIDLength);
        // Stores the fund data and then re-requests player properties. This handler also runs
        // after a fund purchase, through Msg_S2CGrowthFundBuy, when currencies may have changed.
        ActivityMainBoardManager.Instance.SetActivity(pak.activityId, pak);

        //发送刷新玩家属性协议
            Send_C2SPlayerProperty();
    }

    /// <summary>
    /// C2S 成长基金购买
    /// </summary>
    public static void Send_C2SGrowthFundBuy(int activityID)
    {
        // Saved for the reply handler, which does not decode the purchase reply and needs this ID
        // to query the fund again.
        ActivityID = activityID;

        C2SGrowthFundBuy pak = new C2SGrowthFundBuy();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] GrowthFundBuyPak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_GROWTH_FUND_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_GROWTH_FUND_BUY, GrowthFundBuyPak, Msg_S2CGrowthFundBuy);
    }

    private static void Msg_S2CGrowthFundBuy(object data)
    {
        // Ignores the purchase reply body and instead fetches the fund state again for the saved
        // activity; that fund reply also re-requests player properties. The Activity_Fund
        // analytics event is then logged.
        Send_C2SGrowthFund(ActivityID, true);

        GameMgr.Instance.CustomEvent("Activity_Fund");
    }
    #endregion

    #region 8    Activity
    public static void Send_C2SMonthlyPackageBuy(int activityID)
    {
        C2SMonthlyPackageBuy pak = new C2SMonthlyPackageBuy();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] MonthlyPackagePak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_MONTHLY_PACKAGE_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_MONTHLY_PACKAGE_BUY, MonthlyPackagePak, Msg_S2CMonthlyPackageBuy);
    }

    private static void Msg_S2CMonthlyPackageBuy(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMonthlyPackageBuy>(bytes, dataLenth, MsgIDLength);
        // Monthly card purchases use the same RefreshMonth as the payment check, where an order
        // result with paytype 2 carries this same reply type.
        RefreshMonth(pak);
    }

    /// <summary>
    /// Applies a completed monthly card purchase in this order: updates the activity board's
    /// monthly card data, shows item tips and notifies the shop area. It then re-requests the
    /// type-1 mall cards, player properties and the card list, and finally sends two analytics
    /// broadcasts whose extra string is empty.
    /// </summary>
    private static void RefreshMonth(S2CMonthlyPackageBuy res)
    {
        ActivityMainBoardManager.Instance.RefreshMonthCardData(res);
        MessageTips.Show(res.items);
        Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingArea_MonthlyBuy));

        //发送商城刷新
        Send_C2S_MallCardRefresh(1);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
        Send_C2SCardAll();

        // Sends the activity ID and granted items to the analytics listener. The charge-success
        // broadcast that follows carries an empty string.
        Messenger<int, List<ChangeItem>, string>.Broadcast(GameTools.ToName(MsgName.TalkingData_MonthlyPackageBuy), res.activityId, res.items, string.Empty);
        Messenger<string>.Broadcast(GameTools.ToName(MsgName.TalkingData_ChargeSuccess), string.Empty);
    }
    #endregion

    #region 9    S2CActivityReward

    public static void Send_C2SActivityReward(int activityID, int activityIdSub, List<CardPackageReward> cardPackList)
    {
        C2SActivityReward pak = new C2SActivityReward();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.activityId = activityID;
        // The caller must pass a list here, because no null handling is done before AddRange.
        pak.cardPackList.AddRange(cardPackList);
        pak.activityIdSub = activityIdSub;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] ActivityRewardPak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_REWARD.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_REWARD, ActivityRewardPak, Msg_S2CActivityReward);
    }

    private static void Msg_S2CActivityReward(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CActivityReward>(bytes, dataLenth, MsgIDLength);
        // Shows the rewards before the activity board applies the reply, then re-requests
        // properties and cards so the granted items are counted.
        GameMgr.Instance.ShowReward(pak.items);
        ActivityMainBoardManager.Instance.RefreshActivity(pak);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
        Send_C2SCardAll();
    }
    #endregion

    #region 10    S2CSevenLogin

    public static void Send_C2SSevenLogin(int activityID, bool isShowUI)
    {
        C2SSevenLogin pak = new C2SSevenLogin();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // Sends the token and activity ID; the reply replaces the stored data for the activity it
        // reports.
        pak.activityId = activityID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] SevenLoginPak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_SEVEN_LOGIN.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_SEVEN_LOGIN, SevenLoginPak, Msg_S2CSevenLogin);
    }

    private static void Msg_S2CSevenLogin(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CSevenLogin>(bytes, dataLenth, MsgIDLength);
        ActivityMainBoardManager.Instance.SetActivity(pak.activityId, pak);
    }
    #endregion

    #region 11   0x1300 请求-升级卡牌
    /// <summary>
    /// 请求-升级卡牌
    /// </summary>
    /// <param name="cardID">卡牌ID</param>
    public static void Send_C2S_CardUpgrade(int cardID)
    {
        var pak = new DortaZo.C2SCardUpgrade();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // Only the card ID and the token are sent; the server decides the cost and the new level.
        pak.cardId = cardID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] CardUpgradePak = AddMsgID(data, MsgCmdDef.HTTP_CARD_UPGRADE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_CARD_UPGRADE, CardUpgradePak, Msg_S2C_CardUpgrade);
    }

    private static void Msg_S2C_CardUpgrade(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CCardUpgrade>(bytes, dataLenth, MsgIDLength);

        // Only gem costs are reported to analytics, as gem purchases of the UpgradeCard kind; this
        // loop ignores every other change type.
        for(int i = 0, max = pak.changeItem.Count; i < max; i++)
        {
            var item = pak.changeItem[i];
            switch(item.type)
            {
                case DortaZo.CHANGETYPE.COST_GEMS:
                    {
                        GameMgr.Instance.BroadcastGemsPurchase(item.num, TalkingDataGemsPurchaseType.BuyUseGams);
                        break;
                    }
            }
        }

        // Logged with the Init log type, naming the card ID from the reply rather than the one
        // sent.
        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2C_CardUpgrade! Card ID = " + pak.cardInfo.cardId);

        //红点事件
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Card);
        // The upgraded card from the reply replaces the local card record, after the card red
        // point event has been broadcast.
        GameMgr.Instance.SetCardData(CardData.GetData(pak.cardInfo));
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
        //发服务器同步协议
        Send_C2SCardAll();
        //请求头像列表
        Send_C2SPlayerHeadPortraitNew();
        Send_C2SPlayerHeadPortraitList();
    }
    #endregion

    #region 12   0x1A4A 更新界面的“已读或未读”的状态信息
    /// <summary>
    /// 更新界面的“已读或未读”的状态信息
    /// </summary>
    public static void Send_C2SChangeNewCheck(DortaZo.NewCheckType type, int id)
    {
        var pak = new DortaZo.C2SChangeNewCheck();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.type = type;
        pak.id = id;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_CHANGE_NEW_CHECK.ToMsgID());
        // Passes null as the reply handler, so the read-state change is sent and no reply is
        // processed.
        HttpMessageManager.Push(MsgCmdDef.HTTP_CHANGE_NEW_CHECK, packagePak, null);

    }
    #endregion

    #region 13   创建公会

    public static void Send_C2S_CreateGuild(string name, string iconName , string des, DortaZo.GuildType type, int reqTrophies)
    {
        C2SGuildCreate pak = new C2SGuildCreate();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // The icon is sent as a numeric ID looked up from the icon name through GameTools.
        pak.icon = GameTools.GetIDbyIconName(iconName);
        pak.name = name;
        pak.type = type;
        pak.des = des;
        pak.reqTrophies = reqTrophies;

        byte[] data = ProtobufHelper.Serialize<C2SGuildCreate>(pak);
        byte[] createPak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_CREAT.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_CREAT, createPak, Msg_S2C_CreateGuild);
        DebugXL.Log("Send Create Guild");
    }

    /// <summary>
    /// The reply body is not decoded. Reaching this handler counts as a successful creation and is
    /// reported to GuildManager.
    /// </summary>
    private static void Msg_S2C_CreateGuild(object data)
    {
        DebugXL.Log("Create Guild success");
        GuildManager.Instance.CreateGuildSuccess();
    }

    #endregion

    #region  14 公会求援卡牌
    public static void Send_C2SDonateCard(int index)
    {
        C2SGuildDonateCard pak = new C2SGuildDonateCard();
        // Sends only the index; the reply names the card that was donated.
        pak.index = index;

        byte[] data = ProtobufHelper.Serialize<C2SGuildDonateCard>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.MSGID_C2S_GUILD_DONATE_CARD.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.MSGID_C2S_GUILD_DONATE_CARD, packagePak, S2C_DonateCard);
    }

    private static void S2C_DonateCard(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildDonateCard>(bytes, dataLenth, MsgIDLength);
        // Only logs the donated card's template ID; no local state changes.
        DebugXL.Log(pak.reqCard.cardTId + "   Success To Donate ");
    }
    #endregion

    #region 15 公会捐赠卡牌日志
    public static void Send_C2SDonateCardLog()
    {
        C2SDonateCardLog pak = new C2SDonateCardLog();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SDonateCardLog>(pak);
        byte[] DonateLogPak = AddMsgID(data, MsgCmdDef.HTTP_DONATE_LOG.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_DONATE_LOG, DonateLogPak, Msg_S2CDonateCardLog);
    }

    private static void Msg_S2CDonateCardLog(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CDonateCardLog>(bytes, dataLenth, MsgIDLength);
        var log = pak.log;
        // Sorts newest first by comparing the second item's time with the first's, so times 5, 9
        // and 7 become 9, 7 and 5.
        log.Sort((item1, item2) => item2.time.CompareTo(item1.time));
        // The shared log map is emptied before the rebuilt dictionary is handed to it.
        GameMgr.Instance.DonateCardLogDataMap.Clear();
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = log.Count; i < max; i++)
        {
            var item = log[i];
            // Keys are positions in the sorted log, so key 0 is the newest entry. Each key is a
            // distinct index, so Dictionary.Add never meets a duplicate here.
            dic.Add(i, DonateCardLogData.GetData(i, item));
        }

        GameMgr.Instance.DonateCardLogDataMap.SetDic(dic);
    }
    #endregion

    #region 16  .获取成就列表

    /// <summary>
    /// C2S 获取成就列表
    /// </summary>
    public static void Send_C2SAchievementList()
    {
        C2SAchievementList pak = new C2SAchievementList();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SAchievementList>(pak);
        byte[] AchievementListPak = AddMsgID(data, MsgCmdDef.HTTP_ACHIEVEMENT_OPEN.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACHIEVEMENT_OPEN, AchievementListPak, Msg_S2CAchievementList);
    }

    private static void Msg_S2CAchievementList(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CAchievementList>(bytes, dataLenth, MsgIDLength);
        // The achievement manager receives the full list from the reply as it is.
        AchievementManager.Instance.SetAchievementItems(pak.achInfos);
    }
    #endregion

    #region 18   兑换码兑换协议

    /// <summary>
    /// 发送 C2S兑换码兑换
    /// </summary>
    public static void Send_C2SGiftCodeTake(string code)
    {
        C2SGiftCodeTake pak = new C2SGiftCodeTake();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // The code string is sent as typed; the server's result code decides the outcome.
        pak.code = code;

        byte[] data = ProtobufHelper.Serialize<C2SGiftCodeTake>(pak);
        byte[] GiftCodeTakePak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_GIFT_CODE_TAKE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_GIFT_CODE_TAKE, GiftCodeTakePak, Msg_S2CGiftCodeTake);
    }

    private static void Msg_S2CGiftCodeTake(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGiftCoceTake>(bytes, dataLenth, MsgIDLength);

        // The result code is broadcast for every reply, success or failure, so the input board
        // receives failures as well.
        Messenger<int>.Broadcast(GameTools.ToName(MsgName.InputPresentNumberBoard_Return), pak.result);
        // Only result 1 grants the gifts: they are shown, added to local data one at a time, and
        // then properties and cards are re-requested.
        if (pak.result == 1)
        {
            GameMgr.Instance.ShowReward(pak.gifts);
            for (int i = 0, sum = pak.gifts.Count; i < sum; i++)
            {
                var gift = pak.gifts[i];
                GameMgr.Instance.AddGameData(gift);
            }
            //发送刷新玩家属性协议
            Send_C2SPlayerProperty();
            Send_C2SCardAll();
        }
    }

    #endregion

    #region 19.2   搜索工会ID
    public static void C2SGuildIDSearch(int guildID)
    {
        C2SGuildInfo pak = new C2SGuildInfo();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // The numeric guild ID is sent as its decimal string, so 1024 becomes "1024".
        pak.guildId = guildID.ToString();

        byte[] data = ProtobufHelper.Serialize<C2SGuildInfo>(pak);
        byte[] infoPak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_INFO.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_INFO, infoPak, S2CGuildIDSearch);
        DebugXL.Log(guildID + " Show Guild");

    }

    private static void S2CGuildIDSearch(object data = null)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildInfo>(bytes, dataLenth, MsgIDLength);

        // Converts the guild info to display data, logs it and opens the guild info board with it.
        var info = Formatfactory.GetGuildData(pak.guildInfo);
        Debug.Log(info.ToString());

        Guild_InfoBoard.Open(info);
    }
    #endregion

    #region 19.3  发送公会邀请
    public static void Send_C2S_GuildInvite(int PID)
    {
        C2SGuildInvite pak = new C2SGuildInvite();
        pak.invitePId = PID;
        // The invited player's ID goes into invitePId, and the token is set after it.
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SGuildInvite>(pak);
        byte[] invitePak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_INVITE.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_INVITE, invitePak, S2C_GuildInvite);
        DebugXL.Log("send Invite" + PID);
    }

    private static void S2C_GuildInvite(object data)
    {
        DebugXL.Log("Invite Success");

        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildInvite>(bytes, dataLenth, MsgIDLength);

        // Only result 1 shows the localized success tip; other results produce no message.
        if (pak.result == 1)
        {
            MessageTips.Show(GameTools.ToLanguage("GuildInviteSuccess"));
        }
    }
    #endregion

    #region 19.4 加入公会
    public static void Send_C2S_TryJoinGuild(int id)
    {
        DebugXL.Log(id + " GUILDID");

        C2SGuildApply pak = new C2SGuildApply();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.guildID = id;

        byte[] data = ProtobufHelper.Serialize<C2SGuildApply>(pak);
        byte[] applyPak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_APPLY.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_APPLY, applyPak, Msg_S2C_JoinGuild);
    }

    private static void Msg_S2C_JoinGuild(object data)
    {
        DebugXL.Log("Join success");
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildApply>(bytes, dataLenth, MsgIDLength);

        // The reply's result is compared with GuildType.OPEN. An open guild sets the player's
        // guild straight away; any other value shows a tip saying the application is waiting for
        // approval.
        if (pak.result == GuildType.OPEN)
        {
            GuildManager.Instance.SetMyGuild();
        }
        else
        {
            MessageTips.Show("等待批准");
        }
    }
    #endregion

    #region 19.5 - 公会推荐搜索发送
    public static void Send_C2SGuildRecommendList(bool isShowUI = false)
    {
        C2SGuildList pak = new C2SGuildList();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SGuildList>(pak);
        byte[] listPak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_LIST.ToMsgID());

        // The reply feeds the recommendation list held by GuildManager.
        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_LIST, listPak, Msg_S2CGuildSearch);
    }

    private static void Msg_S2CGuildSearch(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildList>(bytes, dataLenth, MsgIDLength);
        var infoList = new List<ObjectData>();
        // Each server guild entry is converted to display data in server order before the
        // recommendation list is replaced.
        foreach (var item in pak.guildList)
        {
            infoList.Add(Formatfactory.GetGuildData(item));
        }

        GuildManager.Instance.SetRecommandList(infoList);
    }
    #endregion

    #region 19.6 - 公会带条件搜索
    //HTTP_GUILD_SEARCH 大厅里公会条件搜索
    //C2S_GUILD_SEARCH
    public static void Send_C2SGuildSearchwithCondition(string keyword, int memberMin = 0, int memberMax = 50, int trophy = 0, bool canJoin = false)
    {
        // With the defaults, the search matches member counts from 0 to 50, has no trophy
        // requirement and does not restrict results to guilds that can be joined.
        C2SGuildSearch pak = new C2SGuildSearch();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.search = keyword;
        pak.memberMin = memberMin;
        pak.memberMax = memberMax;
        pak.trophyNum = trophy;
        pak.isJoin = canJoin;

        byte[] data = ProtobufHelper.Serialize<C2SGuildSearch>(pak);
        byte[] searchPak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_SEARCH.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_SEARCH, searchPak, Msg_S2CGuildListwithCondition);
        DebugXL.Log(pak.search + "    GUILD adv Search " + memberMin + " min " + memberMax + " max " + trophy + " trophy " + canJoin);
    }

    private static void Msg_S2CGuildListwithCondition(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildSearch>(bytes, dataLenth, MsgIDLength);
        var infoList = new List<ObjectData>();
        DebugXL.Log(pak.guildList.Count + " adv   GUILDLIST COUNT");
        foreach (var item in pak.guildList)
        {
            var product = Formatfactory.GetGuildData(item);
            infoList.Add(product);
        }


        // Results go out as a Messenger broadcast on GuildMgr_Search rather than into
        // GuildManager, unlike the recommendation list.
        Messenger<List<ObjectData>>.Broadcast(GameTools.ToName(MsgName.GuildMgr_Search), infoList);
    }
    #endregion

    #region 20 进入公会http
    public static void Send_C2SGuildEnterHttp()
    {
        var pak = new C2SGuildEnterHttp();
        DebugXL.Log("GUILDSEVER HTTP");
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SGuildEnterHttp>(pak);
        byte[] enterHttpPak = AddMsgID(data, MsgCmdDef.HTTP_GUILD_ENTRY.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_GUILD_ENTRY, enterHttpPak, Msg_S2CGuildEnterHttp);
        // The connect-needed flag is cleared as soon as the request is queued, before any reply
        // arrives, so a failed reply does not set it back.
        GuildManager.Instance.NeedGuildConnect = false;
    }

    private static void Msg_S2CGuildEnterHttp(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildEnterHttp>(bytes, dataLenth, MsgIDLength);

        // Result 0 means the guild server reported an error, which is only logged. Any other value
        // goes on to the socket-level guild enter, so the socket join follows only after this HTTP
        // step succeeds.
        if (pak.result == 0)
        {
            Debug.LogError("Guild Server Error");
        }
        else
        {
            DebugXL.Log("Send GuildEnter");
            SocketClient.Instance.Send_C2S_GuildEnter();
        }
    }
    #endregion

    #region 21 -- 用户自定义分析值设置

    /// <summary>
    /// The three SetKeyValue overloads wrap a single pair, a single struct or a list into one set
    /// request. Each set request uses the HTTP_KEY_VALUE_SET message ID.
    /// </summary>
    public static void SetKeyValue(int k, int v)
    {
        var pak = new KeyValueStruct();
        pak.key = k;
        pak.value = v;
        SetKeyValue(pak);
    }

    public static void SetKeyValue(KeyValueStruct keyValue)
    {
        var list = new List<KeyValueStruct>();
        list.Add(keyValue);
        SetKeyValue(list);
    }

    public static void SetKeyValue(List<KeyValueStruct> keyValueList)
    {
        Send_C2SChangeKeyValueList(keyValueList, MsgCmdDef.HTTP_KEY_VALUE_SET, true);
    }

    /// <summary>
    /// A read sends an empty list under the GET message ID, and its reply goes through the same
    /// handler as a set.
    /// </summary>
    public static void GetKeyValue()
    {
        Send_C2SChangeKeyValueList(new List<KeyValueStruct>(), MsgCmdDef.HTTP_KEY_VALUE_GET, false);
    }

    private static void Send_C2SChangeKeyValueList(List<KeyValueStruct> keyValueList, MsgCmdDef msgName, bool isShowUI)
    {
        C2SChangeKeyValueList pak = new C2SChangeKeyValueList();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.list.AddRange(keyValueList);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packageList = AddMsgID(data, msgName.ToMsgID());
        // The message name is the enum's ToString(), so set and get requests reach Push under
        // their own names.
        HttpMessageManager.Push(msgName.ToString(), packageList, Msg_S2CChangeKeyValueList);
    }

    private static void Msg_S2CChangeKeyValueList(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CChangeKeyValueList>(bytes, dataLenth, MsgIDLength);
        // Every key-value reply also carries the arena value. That value is stored before the
        // novice guide receives the key-value list, and the battle button count is refreshed last.
        GameMgr.Instance.GameDataChange(DataType.Arena_I, pak.arena);
        NoviceGuideManager.Instance.SetKeyValue(pak.list);
        GameManager.Instance.NoviceGuideBattleBtnContext.RefreshBattleNumber();
    }
    #endregion

    #region 22 -- 登陆

    /// <summary>
    /// The token comes from the caller rather than from Token_S, and the log line includes the
    /// device's unique identifier.
    /// </summary>
    public static void Send_C2S_Login(string tokenID)
    {
        GameLog.Log(GameLog.GameLogType.Login, "HttpProtocol Send_C2S_Login SystemInfo.deviceUniqueIdentifier=" + SystemInfo.deviceUniqueIdentifier);
        var loginData = new C2SLogin();
        loginData.token = tokenID;
        byte[] data = ProtobufHelper.Serialize(loginData);
        byte[] loginPak = AddMsgID(data, MsgCmdDef.HTTP_LOGIN.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_LOGIN.ToString(), loginPak, Msg_S2C_Login);
    }

    private static void Msg_S2C_Login(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var loginData = ProtobufHelper.Deserialize<DortaZo.S2CLogin>(bytes, dataLenth, MsgIDLength);

        // Pending UI show actions are cleared before the snapshot is applied. SetGameData runs
        // first, and SetGuildData later reads the guild ID that SetGameData has just stored.
        GameUIShowManager.Instance.Clear();
        SetGameData(loginData);
        SetCardData(loginData);
        SetHeroData(loginData);
        SetMallData(loginData);
        SetChestData(loginData);
        SetGuildData(loginData);
        SetNotoceData(loginData);

        GameLog.Log(GameLog.GameLogType.Init, "HttpProtocol Msg_S2C_Login() Connect Server=" + loginData.gateip + " Port=" + loginData.gateport);
        // The socket connection to the gate server is started only after all login data has been
        // applied. IPAddress.Parse throws a FormatException if gateip is not a valid address.
        SocketClient.Instance.AsynConnect(new IPEndPoint(IPAddress.Parse(loginData.gateip), loginData.gateport));
        // Login is marked finished right after the connect call returns.
        GameMgr.Instance.GameLoginFinish = true;
    }

    private static void SetGameData(S2CLogin res)
    {
        // The player ID is passed to the analytics account broadcast as a string.
        Messenger<string>.Broadcast(GameTools.ToName(MsgName.TalkingData_SetAccount), res.pId.ToString());


        GameLog.Log(GameLog.GameLogType.Init, "serverTime = " + res.timer.cur);
        GameMgr.Instance.PlayerID = res.pId;
        GameMgr.Instance.GameDataChange(DataType.ServerTime_I, res.timer.cur);
        // A null or empty server name is replaced by the localized novice-guide default name.
        GameMgr.Instance.GameDataChange(DataType.Name_S, string.IsNullOrEmpty(res.name) ? GameTools.ToLanguage("NoviceGuide_PlayerName") : res.name);
        GameMgr.Instance.GameDataChange(DataType.Level_I, res.level);
        GameMgr.Instance.GameDataChange(DataType.Exp_L, res.exp);
        GameMgr.Instance.GameDataChange(DataType.Trophy_I, res.trophy);
        GameMgr.Instance.GameDataChange(DataType.Gold_I, res.gold);
        GameMgr.Instance.GameDataChange(DataType.Gems_I, res.gews);
        GameMgr.Instance.GameDataChange(DataType.CurTeamID_I, res.deck);
        GameMgr.Instance.GameDataChange(DataType.GuildID_I, res.guildId);
        GameMgr.Instance.GameDataChange(DataType.MaxArena_I, res.arenaMax);
        GameMgr.Instance.GameDataChange(DataType.Arena_I, res.arena);
        GameMgr.Instance.GameDataChange(DataType.SetNameCount_I, res.setNameNum);
        // The chest-opening cost type enum is stored as its int value.
        GameMgr.Instance.GameDataChange(DataType.OpenChestCostType_I, (int)res.openChestType);

        Debug.Log("PlayerID = " + res.pId);

        //设置玩家头像图片
        SetPlayerIcon(res);
        // When the SDK is enabled, role data is submitted with the name just stored, so the
        // default name is sent if the server name was empty. It also uses server ID 1 and the
        // server URL as the server name.
        if (Config.Instance.IfUseSDK)
        {
            RoleParams roleData = new RoleParams();
            roleData.roleId = res.pId.ToString();
            roleData.roleName = GameMgr.Instance.QueryString(DataType.Name_S);
            roleData.roleLevel = res.level;
            roleData.serverId = 1;
            roleData.serverName = URL;
            SdkHelper.Instance.submitRoleData(roleData);
        }
    }

    private static void SetPlayerIcon(S2CLogin res)
    {
        GameMgr.Instance.GameDataChange(DataType.HeadPortrait_I, res.icon);
        // A portrait ID with no config entry stores an empty icon name instead of failing.
        var iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(res.icon);

        GameMgr.Instance.GameDataChange(DataType.HeadPortrait_S, iconData != null ? iconData.IconName : string.Empty);
    }

    private static void SetCardData(S2CLogin res)
    {
        // Each card from the login snapshot is converted to CardData and stored, replacing any
        // record with the same card.
        foreach (var card in res.cards)
        {
            GameMgr.Instance.SetCardData(CardData.GetData(card));
        }

        // Decks 1 to 3 are filled from the three fixed deck fields in the snapshot.
        GameMgr.Instance.SetTeamInfo(1, res.cardDeck1);
        GameMgr.Instance.SetTeamInfo(2, res.cardDeck2);
        GameMgr.Instance.SetTeamInfo(3, res.cardDeck3);

    }

    private static void SetHeroData(S2CLogin res)
    {
        // Each deck's hero comes from its own field, and every hero in heroList is then marked as
        // owned.
        GameMgr.Instance.SetTeamHero(1, res.hero1);
        GameMgr.Instance.SetTeamHero(2, res.hero2);
        GameMgr.Instance.SetTeamHero(3, res.hero3);

        for (int i = 0, max = res.heroList.Count; i < max; i++)
        {
            GameMgr.Instance.SetHaveHero(res.heroList[i]);
        }
    }

    private static void SetMallData(S2CLogin res)
    {
        // The shop countdown is the mall refresh time minus the current server time, so values of
        // 3600 and 1200 give 2400. SetGameData stores the server time from this same reply just
        // before this runs.
        Singleton<LobbyShoppingBoardManager>.Instance.SetShopTimer(res.timer.mall - GameMgr.Instance.ServerTime);

        for (int i = 0, max = res.mallCard.Count; i < max; i++)
        {
            // Mall cards are stored together with their list index.
            GameMgr.Instance.SetMallCardData(res.mallCard[i], i);
        }

        for (int i = 0, max = res.mallChest.Count; i < max; i++)
        {
            GameMgr.Instance.SetMallChestData(res.mallChest[i]);
        }

        for (int i = 0, max = res.mallGems.Count; i < max; i++)
        {
            ItemShow ishow = res.mallGems[i];
            // Gem and gold offers are built with their list index through MallMoneyData.GetData
            // and stored in their own lists.
            MallMoneyData data = MallMoneyData.GetData(i, ishow);
            GameDataMap dataMap = GameMgr.Instance.GemsDataList;
            dataMap.SetData(data);
        }

        for (int i = 0, max = res.mallGold.Count; i < max; i++)
        {
            GameMgr.Instance.GoldDataList.SetData<MallMoneyData>(MallMoneyData.GetData(i, res.mallGold[i]));
        }
    }

    private static void SetChestData(S2CLogin res)
    {

    }

    private static void SetGuildData(S2CLogin res)
    {
        // SetGameData has already stored the login guild ID. Any positive ID means the player has
        // a guild, and none of the no-guild defaults below apply.
        int guildID = GameMgr.Instance.QueryInt(DataType.GuildID_I);
        if (guildID > 0)
        {
            return;
        }

        // For a player without a guild, the guild name is set to the localized no-guild text, the
        // connect flag is cleared and a recommendation refresh is attempted.
        GameMgr.Instance.GameDataChange(DataType.GuildName_S, LocalizationManager.No_Guild);

        GuildManager.Instance.NeedGuildConnect = false;
        GuildManager.Instance.TryRefreshRecommendList();

        var badgeConfig = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild");
        int badgeID;

        // A missing config entry or a value that is not an integer leaves the guild icon
        // unchanged. A badge ID with no portrait entry also leaves it unchanged, as checked below.
        if (badgeConfig == null || !int.TryParse(badgeConfig.Value, out badgeID))
        {
            return;
        }

        var badge = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(badgeID);
        if (badge == null)
        {
            return;
        }

        // The no-guild badge is shown using the icon name from the portrait table.
        GameMgr.Instance.GameDataChange(DataType.GuildIcon_S, badge.IconName);
    }

    private static void SetNotoceData(S2CLogin res)
    {
        Singleton<NoticeManager>.Instance.FirstOpen = res.firstLogin;
        // Logged under the Notice log type so that the first-open decision can be traced.
        GameLog.Log(GameLog.GameLogType.Notice, "HttpProtocol SetNotoceData() FirstOpen=" + res.firstLogin);
    }

    #endregion

    #region 23 -- 邮件详情

    public static void Send_C2SMailDetail()
    {
        C2SMailDetail pak = new C2SMailDetail();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SMailDetail>(pak);
        // Requests the mail detail list; the reply rebuilds MailDetailDataMap.
        byte[] c2s_req_view_tenmail_paket = AddMsgID(data, MsgCmdDef.HTTP_VIEW_TENMAIL.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_VIEW_TENMAIL, c2s_req_view_tenmail_paket, Msg_S2CMailDetail);
        DebugXL.Log("send MailDetail");
    }

    private static void Msg_S2CMailDetail(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMailDetail>(bytes, dataLenth, MsgIDLength);
        DebugXL.Log("Get MailDetail " + pak.mailInfo.Count + " ID        ");
        // The map is cleared and then rebuilt, keyed by mailId. If the reply repeats a mailId, the
        // last entry wins, because indexer assignment overwrites.
        GameMgr.Instance.MailDetailDataMap.Clear();
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = pak.mailInfo.Count; i < max; i++)
        {
            dic[pak.mailInfo[i].mailId] = MailDetailData.GetData(pak.mailInfo[i]);
        }
        GameMgr.Instance.MailDetailDataMap.SetDic(dic);
    }
    #endregion

    #region 24 -- PVE邮件详情

    //请求Pve邮件列表(C2S_PVE_DATALIST)
    public static void Send_C2SMailDetailPve()
    {
        C2SPveDataList pak = new C2SPveDataList();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_VIEW_PVELIST.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_VIEW_PVELIST, packagePak, Msg_S2CMailDetailPve);
    }

    private static void Msg_S2CMailDetailPve(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CPveDataList>(bytes, dataLenth, MsgIDLength);

        // Keyed by pveMailId with the same last-wins rule. SetDic receives the new dictionary
        // without a Clear call first.
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = pak.pveDataDetail.Count; i < max; i++)
        {
            var pveMailData = pak.pveDataDetail[i];
            dic[pveMailData.pveMailId] = MailDetailData.GetData(pveMailData);

            // Only mails still in the Before state with flag set queue a top-bar notice in the
            // lobby at top-message priority. Each lambda captures the pveMailData of its own
            // iteration, so each notice names its own localized sender.
            if (pveMailData.pveState == PveMailState.Before && pveMailData.flag)
            {
                GameUIShowManager.Instance.AddUIShowAction(GameUIShowData.GetData(
                    () =>
                    {
                        TopMessageBoard.Push(string.Format(GameTools.ToLanguage("PVE_Mail_Title"), GameTools.ToLanguage(pveMailData.pushPerson)), true, 1.2f, false, "Icon_MainMenu_Daily_Tasks");
                    }, GameState.Lobby, ShowPriorityType.TopMessengeShow));
            }
        }
        GameMgr.Instance.MailDetailPveDataMap.SetDic(dic);
    }
    #endregion

    #region 25 -- 邮件操作

    //打开邮件(C2S_MAIL_OPEN)
    public static void Send_C2SMailOpen(int mailID)
    {
        C2SOpenMail pak = new C2SOpenMail();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // Only the token and the mail ID are sent.
        pak.mailId = mailID;
        DebugXL.Log("mail open!");

        byte[] data = ProtobufHelper.Serialize<C2SOpenMail>(pak);
        byte[] c2s_req_open_mail_paket = AddMsgID(data, MsgCmdDef.HTTP_OPEN_MAIL.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_MAIL, c2s_req_open_mail_paket, Msg_S2CMailOpen);
    }

    private static void Msg_S2CMailOpen(object data)
    {
    }

    //邮件操作(C2SOperMail)
    public static void Send_C2S_MailOperand(int mailID, bool isAccept)
    {
        C2SOperMail pak = new C2SOperMail();
        pak.mailId = mailID;
        // Accept is sent as 1 and decline as 0, and the reply's isOk echoes that choice.
        pak.isOk = isAccept ? 1 : 0;
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        DebugXL.Log("Send Invite Accept" + mailID);
        byte[] data = ProtobufHelper.Serialize<C2SOperMail>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_OPERATECTRL_PLAYER.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_OPERATECTRL_PLAYER, packagePak, S2C_MailOperand);
    }

    private static void S2C_MailOperand(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2COperMail>(bytes, dataLenth, MsgIDLength);
        DebugXL.Log("Get Invite Accept" + pak.isOk + pak.mailId);

        // Looks up the local copy of the mail to choose the reaction, because the branch depends
        // on the mail type stored on the client.
        var mailData = GameMgr.Instance.MailDetailDataMap.GetData<MailDetailData>(pak.mailId);
        switch (mailData.MyMailType)
        {
            // For a reward mail, the items are shown and added, gem items are reported as mail
            // rewards, and then the mail list, properties and cards are re-requested.
            case MailType.RewardMail:
                GameMgr.Instance.ShowReward(pak.changeItemList);
                for (int i = 0, sum = pak.changeItemList.Count; i < sum; i++)
                {
                    var change = pak.changeItemList[i];
                    GameMgr.Instance.AddGameData(change);
                    if(change.type == DortaZo.CHANGETYPE.GEMS)
                    {
                        GameMgr.Instance.BroadcastRewardGEMS(change.num, TalkingDataRewardGemsType.Mail);
                    }
                }
                Send_C2SMailDetail();
                Send_C2SPlayerProperty();
                Send_C2SCardAll();
                break;
            case MailType.InviteMail:
                if (pak.isOk == 1)//同意加入公会，刷新邮件列表、发送加入公会http
                {
                    // Joining goes through the HTTP guild entry first, and that step's reply
                    // starts the socket join. The mail list is then queried again.
                    Send_C2SGuildEnterHttp();
                    Send_C2SMailDetail();
                }
                else //拒绝加入公会，刷新邮件列表,拒绝操作
                {
                    DebugXL.Log("Get ok != 1" + pak.isOk + pak.mailId);
                    // Declining removes the mail from the local map without querying the list
                    // again.
                    GameMgr.Instance.MailDetailDataMap.RemoveData(pak.mailId);
                }
                break;
            case MailType.PVEBattleMail:
                break;
        }

    }

    //Pve战斗结束(C2S_PVE_END_FIGHT)
    public static void Send_C2SPveEndFight(int mailID, int winState)
    {
        C2SPveEndFight pak = new C2SPveEndFight();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.mailId = mailID;
        // winState is sent as given in the win field.
        pak.win = winState;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_PVE_END_FIGHT.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_PVE_END_FIGHT, packagePak, Msg_S2CPveEndFight);
    }

    private static void Msg_S2CPveEndFight(object data)
    {
        // The end-fight reply is not decoded; both the normal and the PVE mail lists are
        // re-requested instead.
        Send_C2SMailDetail();
        Send_C2SMailDetailPve();
    }

    //打开Pve邮件(C2S_OPEN_PVEDATA)
    public static void Send_C2SMailPveOpen(int mailID)
    {
        C2SOpenPve pak = new C2SOpenPve();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // The mail ID is sent in the request's hreoId field.
        pak.hreoId = mailID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_OPEN_PVEDATA.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_PVEDATA, packagePak, Msg_S2CMailPveOpen);
    }

    private static void Msg_S2CMailPveOpen(object data)
    {
    }

    //PVE邮件操作(C2S_PVE_BUTTON)
    public static void Send_C2S_MailPveOperand(int mailID, bool isAccept)
    {
        C2SPveButton pak = new C2SPveButton();
        pak.mailId = mailID;
        // Accept is sent as 1 and decline as 0, as in the normal mail operation.
        pak.isOk = isAccept ? 1 : 0;
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize<C2SPveButton>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_OPERATECTRL_PVEDATA.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_OPERATECTRL_PVEDATA, packagePak, S2C_MailPveOperand);
    }

    private static void S2C_MailPveOperand(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CPveButton>(bytes, dataLenth, MsgIDLength);
        // The mail is looked up in the PVE mail map, which Msg_S2CMailDetailPve fills.
        var mailData = GameMgr.Instance.MailDetailPveDataMap.GetData<MailDetailData>(pak.mailId);
        switch (mailData.MyMailType)
        {
            case MailType.PVEBattleMail:
                break;
            // Only PVE result mails grant anything: their items are shown and added, and then the
            // PVE list, properties and cards are re-requested. This path does not report gem items
            // to analytics.
            case MailType.PVEResultMail:
                //PVE挑战结果mail
                GameMgr.Instance.ShowReward(pak.changeItemList);
                for (int i = 0, sum = pak.changeItemList.Count; i < sum; i++)
                {
                    var change = pak.changeItemList[i];
                    GameMgr.Instance.AddGameData(change);
                }
                Send_C2SMailDetailPve();
                Send_C2SPlayerProperty();
                Send_C2SCardAll();
                break;
        }
    }

    // 开始PVE战斗(C2S_PVE_START_FIGHT)
    public static void Send_C2SPveStartFight(int mailID)
    {
        C2SPveStartFight pak = new C2SPveStartFight();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.mailId = mailID;

        byte[] data = ProtobufHelper.Serialize<C2SPveStartFight>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_PVE_START_FIGHT.ToMsgID());

        HttpMessageManager.Push(MsgCmdDef.HTTP_PVE_START_FIGHT, packagePak, Msg_S2CPveStartFight);
    }

    private static void Msg_S2CPveStartFight(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CPveStartFight>(bytes, dataLenth, MsgIDLength);
        List<Vector3> posInfo = new List<Vector3>();
        try
        {
            // cardPostions holds entries separated by ';', each made of coordinates separated by
            // ':'. For example, "1.5:0:2;3:0:4" gives (1.5, 0, 2) and (3, 0, 4).
            string[] cardPos = pak.cardPostions.Split(';');
            for (int i = 0, max = cardPos.Length; i < max; i++)
            {
                string[] posStr = cardPos[i].Split(':');
                // Entries with fewer than three parts, such as the empty one after a trailing ';',
                // are skipped. Any parts after the third are ignored.
                if (posStr.Length < 3)
                {
                    continue;
                }
                float[] posfloat = new float[3];
                for (int j = 0; j < 3; j++)
                {
                    // float.Parse uses the invariant culture. A parse failure is logged and
                    // rethrown, so the battle does not start with partial positions.
                    posfloat[j] = float.Parse(posStr[j], CultureInfo.InvariantCulture);
                }
                posInfo.Add(new Vector3(posfloat[0], posfloat[1], posfloat[2]));
            }
        }
        catch (Exception e)
        {
            GameLog.LogError(GameLog.GameLogType.Init, e.ToString());
            throw;
        }

        // The parsed positions go to the PVE AI manager before the battle is started.
        Singleton<BattlePveAIManager>.Instance.PosInfo = posInfo;
        // Declared without new, so this is a value type. All five fields are assigned before it is
        // passed to StartPveChallengeBattle.
        PveChallengeBattleData battleData;
        battleData.Cards = pak.cardIds;
        battleData.HeroID = pak.heroId;
        battleData.MainTowerID = pak.mainTowerId;
        // The reply's guild tower ID fills ArenaTowerID, and its tower level fills NpcLevel.
        battleData.ArenaTowerID = pak.guildTowerId;
        battleData.NpcLevel = pak.towerLevel;
        BattleManager.Instance.StartPveChallengeBattle(battleData);
    }

    #endregion

    #region 26 -- 正常购买

    /// <summary>
    /// C2S 购买卡牌
    /// </summary>
    /// <param name="cardTID">卡牌表格ID</param>
    /// <param name="type">1:低价购买货币侧边卡牌栏</param>
    public static void Send_C2SMallCardBuy(int cardTID, int type)
    {
        C2SMallCardBuy pak = new C2SMallCardBuy();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.cardId = cardTID;
        // type 1 selects the cheap side card column, according to the parameter's doc comment.
        pak.type = type;

        byte[] data = ProtobufHelper.Serialize<C2SMallCardBuy>(pak);
        byte[] shoppingdrawingPak = AddMsgID(data, MsgCmdDef.HTTP_MALL_CARD_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_CARD_BUY, shoppingdrawingPak, Msg_S2CMallCardBuy);

        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SMallCardBuy cardID = " + cardTID);
    }

    /// <summary>
    /// Queues the full card resync first, before the reply is decoded. It then stores the bought
    /// card, reports gem costs, notifies the card box board, logs the BuyCard_ event and
    /// re-requests the mall cards and properties.
    /// </summary>
    private static void Msg_S2CMallCardBuy(object data)
    {
        //发服务器同步协议
        Send_C2SCardAll();

        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallCardBuy>(bytes, dataLenth, MsgIDLength);
        GameMgr.Instance.SetCardData(CardData.GetData(pak.cardInfo));

        // Only gem costs are reported, as gem purchases of the BuyUseGams kind; this loop ignores
        // other change types.
        for(int i = 0, max = pak.costItem.Count; i < max; i++)
        {
            var item = pak.costItem[i];
            switch(item.type)
            {
                case DortaZo.CHANGETYPE.COST_GEMS:
                    {
                        GameMgr.Instance.BroadcastGemsPurchase(item.num, TalkingDataGemsPurchaseType.BuyUseGams);
                        break;
                    }
            }
        }

        Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingCardBoxBoard_BuyCardSucess));
        // The analytics event name is BuyCard_ followed by the card ID of the reply's mall card,
        // for example BuyCard_26.
        GameMgr.Instance.CustomEvent("BuyCard_" + pak.mallCard.cardId);
        //发送商城刷新
        Send_C2S_MallCardRefresh(1);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
            
    }

    #region 26.1 -- 月卡卡牌兑换

    public static void Send_C2SMallCardBuyMonthly(int cardTID, int type)
    {
        C2SMallCardBuyMonthly pak = new C2SMallCardBuyMonthly();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.cardId = cardTID;
        pak.type = type;

        byte[] data = ProtobufHelper.Serialize<C2SMallCardBuyMonthly>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_ACTIVITY_MONTH_MALL_CARD_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_ACTIVITY_MONTH_MALL_CARD_BUY, packagePak, Msg_S2CMallCardBuyMonthly);

        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SMonthlyMallCardBuy cardID = " + cardTID);
    }

    /// <summary>
    /// Follows Msg_S2CMallCardBuy for the monthly card exchange, except that it sends no BuyCard_
    /// analytics event.
    /// </summary>
    private static void Msg_S2CMallCardBuyMonthly(object data)
    {
        //发服务器同步协议
        Send_C2SCardAll();

        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallCardBuyMonthly>(bytes, dataLenth, MsgIDLength);
        GameMgr.Instance.SetCardData(CardData.GetData(pak.cardInfo));

        for (int i = 0, max = pak.costItem.Count; i < max; i++)
        {
            var item = pak.costItem[i];
            switch (item.type)
            {
                case DortaZo.CHANGETYPE.COST_GEMS:
                    {
                        GameMgr.Instance.BroadcastGemsPurchase(item.num, TalkingDataGemsPurchaseType.BuyUseGams);
                        break;
                    }
            }
        }

        Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingCardBoxBoard_BuyCardSucess));
        //发送商城刷新
        Send_C2S_MallCardRefresh(1);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();

    }

    #endregion

    /// <summary>
    /// 商城卡牌刷新
    /// </summary>
    /// <param name="type">1:低价购买货币侧边卡牌栏</param>
    public static void Send_C2S_MallCardRefresh(int type)
    {
        C2SMallCardRefresh pak = new C2SMallCardRefresh();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.type = type;

        byte[] data = ProtobufHelper.Serialize<C2SMallCardRefresh>(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_MALL_CARD_SHOW.ToMsgID());
        // The reply refreshes the shop timer, both card columns and the refresh settings.
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_CARD_SHOW, bytes, Msg_S2C_MallCardRefresh);
    }

    private static void Msg_S2C_MallCardRefresh(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallCardRefresh>(bytes, dataLenth, MsgIDLength);
        // The countdown is the reply's mall time minus the current server time, computed the same
        // way as at login.
        Singleton<LobbyShoppingBoardManager>.Instance.SetShopTimer(pak.time.mall - GameMgr.Instance.ServerTime);

        for (int i = 0, max = pak.mallCard.Count; i < max; i++)
        {
            GameLog.Log(GameLog.GameLogType.Init, "Http::Msg_S2C_MallCardRefresh === Card ID" + pak.mallCard[i].cardId);
            GameMgr.Instance.SetMallCardData(pak.mallCard[i], i);
        }

        // Monthly mall cards are stored by index, together with the reply's single isBuy flag.
        for(int i = 0, max = pak.mallMonthCard.Count; i < max; i++)
        {
            GameMgr.Instance.SetMonthlyMallCardData(pak.mallMonthCard[i], i, pak.isBuy);
        }

        // The refresh parameters and the new-check flag are kept on the shopping board manager,
        // and player properties are then re-requested.
        Singleton<LobbyShoppingBoardManager>.Instance.MallCardRefreshData = pak.refreshParam;
        Singleton<LobbyShoppingBoardManager>.Instance.MallCardNewCheck = pak.refreshFlag;
        Send_C2SPlayerProperty();
    }
    #endregion

    #region 27 -- 商城宝箱购买

    public static void Send_C2SMallChestBuy(int chestId)
    {
        // The BuyItem_ analytics event fires when the request is sent, before the server answers.
        GameMgr.Instance.CustomEvent("BuyItem_" + chestId);
        C2SMallChestBuy pak = new C2SMallChestBuy();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.chestId = chestId;

        byte[] data = ProtobufHelper.Serialize<C2SMallChestBuy>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_MALL_CHEST_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_CHEST_BUY, packagePak, Msg_S2CMallChestBuy);
        GameLog.Log(GameLog.GameLogType.Init, "Send Mall Chest Buy ItemID = " + chestId);
    }

    private static void Msg_S2CMallChestBuy(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallChestBuy>(bytes, dataLenth, MsgIDLength);
        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2CMallChestBuy count = " + pak.changeItem.Count);

        // Each change is added locally. Gem gains are reported as shop box rewards and gem costs
        // as shop box purchases.
        for (int i = 0, sum = pak.changeItem.Count; i < sum; i++)
        {
            var change = pak.changeItem[i];
            GameMgr.Instance.AddGameData(change);
            switch(change.type)
            {
                case CHANGETYPE.GEMS:
                    GameMgr.Instance.BroadcastRewardGEMS(change.num, TalkingDataRewardGemsType.ShopBox);
                    break;
                case CHANGETYPE.COST_GEMS:
                    GameMgr.Instance.BroadcastGemsPurchase(change.num, TalkingDataGemsPurchaseType.ShopBox);
                    break;
            }
        }

        //Https协议本源 打开发给我的宝箱
        GameMgr.Instance.ShowOpenChest(pak.changeItem);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
        //发服务器同步协议
        Send_C2SCardAll();
    }

    #endregion

    #region 28 -- 宝箱商城刷新

    public static void Send_C2S_MallChestRefresh()
    {
        C2SMallChestRefresh pak = new C2SMallChestRefresh();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SMallChestRefresh>(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_MALL_CHEST_SHOW.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_CHEST_SHOW, bytes, Msg_S2C_MallChestRefresh);
    }

    private static void Msg_S2C_MallChestRefresh(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallChestRefresh>(bytes, dataLenth, MsgIDLength);
        // The chest list is emptied before the chests in the reply are added one by one.
        GameMgr.Instance.MallChestData.Clear();

        for (int i = 0, max = pak.mallChest.Count; i < max; i++)
        {
            GameLog.Log(GameLog.GameLogType.Init, "Http::Msg_S2C_MallChestRefresh --- Chest ID" + pak.mallChest[i].chestId);
            GameMgr.Instance.SetMallChestData(pak.mallChest[i]);
        }
    }
    #endregion

    #region 29 -- 宝石商城购买

    /// <summary>
    /// C2S 购买宝石
    /// </summary>
    /// <param name="gemsId">物品表格ID</param>
    public static void Send_C2SMallGemsBuy(int gemsId)
    {
        C2SMallGemsBuy pak = new C2SMallGemsBuy();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.gewsId = gemsId;

        byte[] data = ProtobufHelper.Serialize<C2SMallGemsBuy>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_MALL_GEWS_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_GEWS_BUY, packagePak, Msg_S2CMallGemsBuy);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SMallGemsBuy gemsId = " + gemsId);

        // The analytics broadcast goes out right after the request is queued, with the gem offer
        // ID and an empty string.
        Messenger<int, string>.Broadcast(GameTools.ToName(MsgName.TalkingData_MallMoney), gemsId, string.Empty);
    }

    private static void Msg_S2CMallGemsBuy(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallGemsBuy>(bytes, dataLenth, MsgIDLength);
        RefreshGems(pak);
    }

    /// <summary>
    /// Applies a gem purchase for both the mall reply and a paytype-1 order check. It notifies the
    /// shop, shows tips, adds items and reports any first-buy bonus, then re-requests gem offers
    /// and player properties.
    /// </summary>
    private static void RefreshGems(S2CMallGemsBuy res)
    {
        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2CMallGemsBuy count = " + res.changeItem.Count);
        Messenger<int>.Broadcast(GameTools.ToName(MsgName.ShoppingArea_GemsBuy), res.gewsId);
        MessageTips.Show(res.changeItem);
        for (int i = 0, sum = res.changeItem.Count; i < sum; i++)
        {
            var change = res.changeItem[i];
            GameMgr.Instance.AddGameData(change);

            // On a first purchase, half of each item's count is reported as a first-buy reward,
            // using integer division, so 121 reports 60.
            if(res.isFirst)
            {
                GameMgr.Instance.BroadcastRewardGEMS(change.num / 2, TalkingDataRewardGemsType.ShopFristBuy);
            }
        }

        Messenger<string>.Broadcast(GameTools.ToName(MsgName.TalkingData_ChargeSuccess), string.Empty);
        //发送商城刷新
        Send_C2S_MallGemsRefresh();
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
    }

    #endregion

    #region 30 -- 宝石商城刷新

    public static void Send_C2S_MallGemsRefresh()
    {
        C2SMallGemRefresh pak = new C2SMallGemRefresh();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize<C2SMallGemRefresh>(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_MALL_GEM_SHOW.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_GEM_SHOW, bytes, Msg_S2C_MallGemsRefresh);
    }

    private static void Msg_S2C_MallGemsRefresh(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallGemRefresh>(bytes, dataLenth, MsgIDLength);
        // The gem list is emptied, and the rebuilt dictionary is then handed over as a whole.
        GameMgr.Instance.GemsDataList.Clear();
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = pak.mallGems.Count; i < max; i++)
        {
            MallMoneyData data1 = MallMoneyData.GetData(i, pak.mallGems[i]);
            // Null entries are skipped, but the keys stay as list indices, so a null at index 1
            // leaves keys 0 and 2.
            if (data1 != null) dic.Add(i, data1);

        }
        GameMgr.Instance.GemsDataList.SetDic(dic);
    }

    #endregion

    #region 31 -- 金币商城购买

    /// <summary>
    /// C2S 购买金币
    /// </summary>
    /// <param name="goldsId">物品表格ID</param>
    public static void Send_C2SMallGoldsBuy(int goldsId)
    {
        // Like the chest purchase, the BuyItem_ event fires before the request is queued.
        GameMgr.Instance.CustomEvent("BuyItem_" + goldsId);
        C2SMallGoldsBuy pak = new C2SMallGoldsBuy();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.goldsId = goldsId;

        byte[] data = ProtobufHelper.Serialize<C2SMallGoldsBuy>(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_MALL_GOLD_BUY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_MALL_GOLD_BUY, packagePak, Msg_S2CMallGoldsBuy);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SMallGemsBuy goldsId = " + goldsId);
    }

    private static void Msg_S2CMallGoldsBuy(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CMallGoldsBuy>(bytes, dataLenth, MsgIDLength);

        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2CMallGoldsBuy count = " + pak.changeItem.Count);
        Messenger<int>.Broadcast(GameTools.ToName(MsgName.ShoppingArea_GoldBuy), pak.goldsId);
        MessageTips.Show(pak.changeItem);
        // Each change is added locally, and gem costs are reported as coin shop purchases.
        for (int i = 0, sum = pak.changeItem.Count; i < sum; i++)
        {
            var change = pak.changeItem[i];
            GameMgr.Instance.AddGameData(change);
            switch(change.type)
            {
                case CHANGETYPE.COST_GEMS:
                    GameMgr.Instance.BroadcastGemsPurchase(change.num, TalkingDataGemsPurchaseType.ShopCoin);
                    break;
            }
        }
        //红点事件
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Card);
        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
    }
    #endregion

    #region 32 打开战斗结算宝箱
    public static void Send_C2SOpenBattleChest(int chestIndex)
    {
        var pak = new C2SOpenBattleChest();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.pos = chestIndex;
        byte[] data = ProtobufHelper.Serialize<C2SOpenBattleChest>(pak);
        byte[] chestPak = AddMsgID(data, MsgCmdDef.HTTP_OPEN_BATTL_CHEST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_BATTL_CHEST, chestPak, Msg_S2COpenBattleChest);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SOpenBattleChest");
    }
    private static void Msg_S2COpenBattleChest(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2COpenBattleChest>(bytes, dataLenth, MsgIDLength);

        string info = string.Empty;

        // Chests are matched by list index. A local chest at the same index is updated in place
        // and passed to TestNotfy; otherwise a new entry is created and stored.
        for (int i = 0, max = pak.battleChest.Count; i < max; i++)
        {
            var chest = GameMgr.Instance.BattleChestDataList.GetData<BattleChestData>(i);
            if (chest != null)
            {
                chest.RefreshData(i, BattleChestType.BattleChest, pak.battleChest[i]);
                GameMgr.Instance.BattleChestDataList.TestNotfy(chest);
            }
            else
            {
                chest = BattleChestData.GetData(i, BattleChestType.BattleChest, pak.battleChest[i]);
                GameMgr.Instance.BattleChestDataList.SetData(chest);
            }

            // info is overwritten on every pass and logged straight away, giving one log line per
            // chest.
            info = "chestId = " + chest.ChestID + "\nopenTime = " + chest.OpenTime;
            GameLog.Log(GameLog.GameLogType.Init, info);
        }

        for (int i = 0, sum = pak.changeItem.Count; i < sum; i++)
        {
            var change = pak.changeItem[i];
            GameMgr.Instance.AddGameData(change);
            if(change.type == CHANGETYPE.GEMS)
            {
                GameMgr.Instance.BroadcastRewardGEMS(change.num, TalkingDataRewardGemsType.BattleBox);
            }
            info = "type = " + change.type + "\nitemId = " + change.id + "\ncount = " + change.num;
            GameLog.Log(GameLog.GameLogType.Init, info);
        }
        // The current open count and flag from the reply replace the stored values before the
        // opened items are shown and properties and cards are re-requested.
        GameMgr.Instance.GameDataChange(DataType.BattleChestOpenNowCount_I, pak.battleChest_openCurr);
        GameMgr.Instance.GameDataChange(DataType.BattleChestOpenNowFlag_B, pak.battleChest_openFlag);
        GameMgr.Instance.ShowOpenChest(pak.changeItem);
        Send_C2SPlayerProperty();
        Send_C2SCardAll();
    }
    #endregion

    #region 33 宝石立即打开宝箱
    public static void Send_C2SOpenBattleChestGems(int chestIndex)
    {
        // The gem-open analytics event includes the chest's quality and is sent only when a local
        // chest exists at that index. The request is sent in either case.
        var battleChest = GameMgr.Instance.BattleChestDataList.GetData<BattleChestData>(chestIndex);
        if (battleChest != null)
        {
            GameMgr.Instance.CustomEvent("OpenBoxByGems_" + battleChest.ItemData.Quality);
        }

        var pak = new C2SOpenBattleChestGems();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.pos = chestIndex;
        byte[] data = ProtobufHelper.Serialize<C2SOpenBattleChestGems>(pak);
        byte[] chestPak = AddMsgID(data, MsgCmdDef.HTTP_OPEN_BATTL_CHEST_GEMS.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_BATTL_CHEST_GEMS, chestPak, Msg_S2COpenBattleChestGems);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SOpenBattleChestGems");
    }
    private static void Msg_S2COpenBattleChestGems(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2COpenBattleChestGems>(bytes, dataLenth, MsgIDLength);
        // Each change is added locally, and gem costs are reported as battle box purchases.
        for (int i = 0, sum = pak.changeItem.Count; i < sum; i++)
        {
            var change = pak.changeItem[i];
            GameMgr.Instance.AddGameData(change);
            switch(change.type)
            {
                case CHANGETYPE.COST_GEMS:
                    GameMgr.Instance.BroadcastGemsPurchase(change.num, TalkingDataGemsPurchaseType.BattleBox);
                    break;
            }
        }

        // Chests are matched by index in the same way as in Msg_S2COpenBattleChest: existing
        // entries are updated, missing ones are created.
        for (int i = 0, max = pak.battleChest.Count; i < max; i++)
        {
            var chest = GameMgr.Instance.BattleChestDataList.GetData<BattleChestData>(i);
            if (chest != null)
            {
                chest.RefreshData(i, BattleChestType.BattleChest, pak.battleChest[i]);
                GameMgr.Instance.BattleChestDataList.TestNotfy(chest);
            }
            else
            {
                GameMgr.Instance.BattleChestDataList.SetData(BattleChestData.GetData(i, BattleChestType.BattleChest, pak.battleChest[i]));
            }
        }

        GameMgr.Instance.GameDataChange(DataType.BattleChestOpenNowCount_I, pak.battleChest_openCurr);
        GameMgr.Instance.GameDataChange(DataType.BattleChestOpenNowFlag_B, pak.battleChest_openFlag);
        GameMgr.Instance.ShowOpenChest(pak.changeItem);
        Send_C2SPlayerProperty();
        Send_C2SCardAll();
    }
    #endregion

    #region 34 解锁正在打开的宝箱
    public static void Send_C2SOpenBattleChestUnlock(int chestIndex)
    {
        var pak = new C2SOpenBattleChestUnlock();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.pos = chestIndex;
        byte[] data = ProtobufHelper.Serialize<C2SOpenBattleChestUnlock>(pak);
        byte[] chestPak = AddMsgID(data, MsgCmdDef.HTTP_OPEN_BATTL_CHEST_UNLOCK.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_BATTL_CHEST_UNLOCK, chestPak, Msg_S2COpenBattleChestUnlock);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SOpenBattleChestUnlock");
    }

    private static void Msg_S2COpenBattleChestUnlock(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2COpenBattleChestUnlock>(bytes, dataLenth, MsgIDLength);
        GameLog.Log(GameLog.GameLogType.Init, string.Format("[HttpProtocol] pos:{0}  battleChestID:{1}", pak.pos, pak.battleChest.chestId));
        // Only the chest at the reply's position is replaced; other slots are not touched.
        GameMgr.Instance.BattleChestDataList.SetData(BattleChestData.GetData(pak.pos, BattleChestType.BattleChest, pak.battleChest));
    }
    #endregion

    #region 35 皇冠宝箱
    public static void Send_C2SOpenCrownChest()
    {
        var pak = new C2SOpenCrownChest();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize<C2SOpenCrownChest>(pak);
        byte[] chestPak = AddMsgID(data, MsgCmdDef.HTTP_OPEN_CROWN_CHEST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_CROWN_CHEST, chestPak, Msg_S2COpenCrownChest);
    }
    /// <summary>
    /// Adds and logs the crown chest items, then shows them and resyncs. No gem analytics are sent
    /// on this path.
    /// </summary>
    public static void Msg_S2COpenCrownChest(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2COpenCrownChest>(bytes, dataLenth, MsgIDLength);

        for (int i = 0, sum = pak.changeItem.Count; i < sum; i++)
        {
            var change = pak.changeItem[i];
            GameMgr.Instance.AddGameData(change);
            string info = "type = " + change.type + "\nitemId = " + change.id + "\ncount = " + change.num;
            GameLog.Log(GameLog.GameLogType.Init, info);
        }

        GameMgr.Instance.ShowOpenChest(pak.changeItem);
        Send_C2SPlayerProperty();
        Send_C2SCardAll();
    }
    #endregion

    #region 36 免费宝箱
    public static void Send_C2SOpenFreeChest()
    {
        var pak = new C2SOpenFreeChest();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize<C2SOpenFreeChest>(pak);
        byte[] freechestPak = AddMsgID(data, MsgCmdDef.HTTP_OPEN_FREE_CHEST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_OPEN_FREE_CHEST, freechestPak, Msg_S2COpenFreeChest);
    }
    public static void Msg_S2COpenFreeChest(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2COpenFreeChest>(bytes, dataLenth, MsgIDLength);

        // Free chests are stored by index as newly built data through SetData, not by updating
        // existing objects.
        for (int i = 0, max = pak.freeChest.Count; i < max; i++)
        {
            var chest = pak.freeChest[i];
            GameMgr.Instance.FreeChestDataList.SetData(BattleChestData.GetData(i, BattleChestType.FreeChest, chest));
            string info = "chestId = " + chest.chestId + "\nopenTime = " + chest.openTime;
            GameLog.Log(GameLog.GameLogType.Init, info);
        }

        for (int i = 0, sum = pak.changeItem.Count; i < sum; i++)
        {
            var change = pak.changeItem[i];
            GameMgr.Instance.AddGameData(change);
            // Only gem gains are reported, as free box rewards.
            if(change.type == CHANGETYPE.GEMS)
            {
                GameMgr.Instance.BroadcastRewardGEMS(change.num, TalkingDataRewardGemsType.FreeBox);
            }

            string info = "type = " + change.type + "\nitemId = " + change.id + "\ncount = " + change.num;
            GameLog.Log(GameLog.GameLogType.Init, info);
        }
        GameMgr.Instance.ShowOpenChest(pak.changeItem);
        Send_C2SPlayerProperty();
        Send_C2SCardAll();
    }
    #endregion

    #region 37 玩家头像列表数据

    /// <summary>
    /// 玩家头像列表数据
    /// C2S
    /// </summary>
    public static void Send_C2SPlayerHeadPortraitList()
    {
        var pak = new C2SOPENICONLIST();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_listTitle_paket = AddMsgID(data, MsgCmdDef.HTTP_VIEW_PERSONICONLIST.ToMsgID());
        // The reply adds its icon entries to the head portrait context.
        HttpMessageManager.Push(MsgCmdDef.HTTP_VIEW_PERSONICONLIST, c2s_req_listTitle_paket, Msg_S2CPlayerHeadPortraitList);
    }
    /// <summary>
    /// 玩家头像列表数据
    /// S2C
    /// </summary>
    private static void Msg_S2CPlayerHeadPortraitList(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2COPENICONLIST>(bytes, dataLenth, MsgIDLength);

        // The reply's icon entries are appended to the portrait context through AddDataList.
        GameManager.Instance.PlayerHeadPortraitContext.AddDataList(pak.iconInfos);
        GameLog.Log(GameLog.GameLogType.Init, "list scuess!");
    }
    #endregion

    #region 38 玩家头像列表已读ID

    /// <summary>
    /// 玩家头像列表已读ID
    /// C2S
    /// </summary>
    /// <param name="ids"></param>
    public static void Send_C2SPlayerHeadPortraitListClose(List<int> ids)
    {
        var pak = new C2SCLOSEICONLIST();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // Cleared before adding, so the request holds exactly the IDs given.
        pak.iconIds.Clear();
        pak.iconIds.AddRange(ids);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_closeTitle_paket = AddMsgID(data, MsgCmdDef.HTTP_PLAYERICON_CLOSE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_PLAYERICON_CLOSE, c2s_req_closeTitle_paket, Msg_S2CPlayerHeadPortraitListClose);
    }

    private static void Msg_S2CPlayerHeadPortraitListClose(object data)
    {
    }
    #endregion

    #region 39 玩家头像列表New数据

    /// <summary>
    /// 玩家头像列表New数据
    /// C2S
    /// </summary>
    public static void Send_C2SPlayerHeadPortraitNew()
    {
        var pak = new C2SISNEWICON();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_PLAYERICON_ISNEW.ToMsgID());
        // The reply's flag tells the portrait context whether a new portrait exists.
        HttpMessageManager.Push(MsgCmdDef.HTTP_PLAYERICON_ISNEW, packagePak, Msg_S2CPlayerHeadPortraitNew);
    }

    /// <summary>
    /// 玩家头像列表New数据
    /// S2C
    /// </summary>
    private static void Msg_S2CPlayerHeadPortraitNew(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CISNEWICON>(bytes, dataLenth, MsgIDLength);

        // The server's flag is copied as it is; the card upgrade handler is one place that
        // triggers this request.
        GameManager.Instance.PlayerHeadPortraitContext.IsHaveNewPortrait = pak.flag;
        GameLog.Log(GameLog.GameLogType.Init, "haveNew = " + pak.flag);
    }
    #endregion  

    #region 40 玩家头像列表选择数据

    /// <summary>
    /// 玩家头像列表选择数据
    /// C2S
    /// </summary>
    /// <param name="id"></param>
    public static void Send_C2SPlayerHeadPortraitSelect(int id)
    {
        var pak = new C2SSELECTICON();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.id = id;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_PLAYERICON_SELECT.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_PLAYERICON_SELECT, packagePak, Msg_S2CPlayerHeadPortraitSelect);
    }

    /// <summary>
    /// 玩家头像列表选择数据
    /// S2C
    /// </summary>
    private static void Msg_S2CPlayerHeadPortraitSelect(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CSELECTICON>(bytes, dataLenth, MsgIDLength);

        GameMgr.Instance.GameDataChange(DataType.HeadPortrait_I, pak.id);

        // Uses the same fallback as at login: an unknown portrait ID stores an empty icon name.
        var configData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(pak.id);

        GameMgr.Instance.GameDataChange(DataType.HeadPortrait_S, configData != null ? configData.IconName : string.Empty);

        GameLog.Log(GameLog.GameLogType.Init, "select " + pak.id + " portrait scuess!");

    }
    #endregion

    #region 41 玩家简易信息
    //请求查询玩家信息 C2S_PLAYER_INFO
    public static void Send_C2S_GetPlayerInfo(int PID)
    {
        var pak = new C2SPlayerInfo();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // The player ID is sent as its decimal string, as in the guild ID search.
        pak.selPId = PID.ToString();

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] playerPak = AddMsgID(data, MsgCmdDef.HTTP_PLAYER_INFO.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_PLAYER_INFO, playerPak, Msg_S2CPlayerInfo);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2S_GetPlayerInfo pid = " + PID);

    }

    private static void Msg_S2CPlayerInfo(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CPlayerInfo>(bytes, dataLenth, MsgIDLength);

        var info = Formatfactory.GetPlayerInfo(pak);
        // The player info is converted to display data and broadcast rather than stored.
        Messenger<ObjectData>.Broadcast(GameTools.ToName(MsgName.Common_PlayerObjectDataChange), info);
    }
    #endregion

    #region 42 请求列表
    /// <summary>
    /// 请求列表
    /// </summary>
    public static void Send_C2SQuestList()
    {
        var pak = new C2SQuestList();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_REQUEST_LIST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_REQUEST_LIST, bytes, Msg_S2CQuestList);
    }

    private static void Msg_S2CQuestList(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CQuestList>(bytes, dataLenth, MsgIDLength);
        // Both the list reply and the refresh reply replace the whole quest list and the remaining
        // refresh count.
        GameManager.Instance.QuestContext.SetQusetList(pak.questInfos);
        GameManager.Instance.QuestContext.RefreshCount = pak.refreshNum;
    }
    #endregion

    #region 43 刷新请求
    /// <summary>
    /// 刷新请求
    /// </summary>
    public static void Send_C2SRefreshQuest(int index)
    {
        var pak = new C2SRefreshQuest();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // index selects the quest slot to refresh; the reply returns the full list.
        pak.index = index;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_REQUEST_REFRESH.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_REQUEST_REFRESH, bytes, Msg_S2CRefreshQuest);
    }

    private static void Msg_S2CRefreshQuest(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CRefreshQuest>(bytes, dataLenth, MsgIDLength);
        GameManager.Instance.QuestContext.SetQusetList(pak.questInfos);
        GameManager.Instance.QuestContext.RefreshCount = pak.refreshNum;
    }
    #endregion

    #region 44 领取任务奖励
    /// <summary>
    /// 领取任务奖励
    /// C2S_QUEST_REWARD 
    /// </summary>
    public static void Send_C2SQuestReward(int index)
    {
        var pak = new C2SQuestReward();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.index = index;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_REQUEST_REWARDITEM.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_REQUEST_REWARDITEM, bytes, Msg_S2CQuestReward);
    }

    private static void Msg_S2CQuestReward(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CQuestReward>(bytes, dataLenth, MsgIDLength);

        // A positive chestId means the items came from a chest, so the open-chest board shows
        // them; otherwise the plain reward popup is used. In both cases the quest list is replaced
        // and the items are added afterwards, with gem gains reported as quest rewards.
        if (pak.chestId > 0)
        {
            OpenChestBoard.RefreshInfo(pak.itemList, pak.chestId);
        }
        else
        {
            GameMgr.Instance.ShowReward(pak.itemList);
        }

        GameManager.Instance.QuestContext.SetQusetList(pak.questInfos);
        foreach (var change in pak.itemList)
        {
            GameMgr.Instance.AddGameData(change);
            if(change.type == CHANGETYPE.GEMS)
            {
                GameMgr.Instance.BroadcastRewardGEMS(change.num, TalkingDataRewardGemsType.Quest);
            }
        }
    }
    #endregion

    #region 45 家族晋级赛玩家排名
    public static void Send_C2SRankingFamilyView()
    {
        C2SViewFamilyRanking pak = new C2SViewFamilyRanking();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_view_familyRank_paket = AddMsgID(data, MsgCmdDef.HTTP_VIEW_FAMILYRANKLIST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_VIEW_FAMILYRANKLIST, c2s_req_view_familyRank_paket, Msg_S2CRankingFamilyView);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SRankingFamilyView");
    }

    private static void Msg_S2CRankingFamilyView(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CViewFamilyRanking>(bytes, dataLenth, MsgIDLength);
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = pak.familyRankInfo.Count; i < max; i++)
        {
            // Ranks are keyed by their position in the reply, starting at 0.
            dic.Add(i, RankFamilyInfo.GetData(i, pak.familyRankInfo[i]));
        }

        GameMgr.Instance.RankFamilyInfoDataMap.SetDic(dic);
    }
    #endregion

    #region 46 赛季结束玩家
    public static void Send_C2SRankingLastPlayerView()
    {
        C2SLastPlayerRanking pak = new C2SLastPlayerRanking();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_view_LastRank_paket = AddMsgID(data, MsgCmdDef.HTTP_VIEW_LASTRANKLIST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_VIEW_LASTRANKLIST, c2s_req_view_LastRank_paket, Msg_S2CRankingLastPlayerView);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SRankingLastPlayerView");
    }

    private static void Msg_S2CRankingLastPlayerView(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CLastPlayerRanking>(bytes, dataLenth, MsgIDLength);
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = pak.lastRacePlayerRankInfo.Count; i < max; i++)
        {
            // Keyed by position in the reply, in the same way as the family ranking.
            dic.Add(i, RankLastPlayerInfo.GetData(i, pak.lastRacePlayerRankInfo[i]));
        }
        GameMgr.Instance.RankLastPlayerInfoDataMap.SetDic(dic);
    }
    #endregion

    #region 47 玩家本期排名
    public static void Send_C2SRankingPlayerView()
    {
        C2SViewPlayerRanking pak = new C2SViewPlayerRanking();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_view_PlayerRank_paket = AddMsgID(data, MsgCmdDef.HTTP_VIEW_PLAYRANKLIST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_VIEW_PLAYRANKLIST, c2s_req_view_PlayerRank_paket, Msg_S2CRankingPlayerView);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SRankingPlayerView");
    }

    private static void Msg_S2CRankingPlayerView(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CViewPlayerRanking>(bytes, dataLenth, MsgIDLength);
        var dic = new Dictionary<int, object>();
        for (int i = 0, max = pak.playerRankInfo.Count; i < max; i++)
        {
            dic.Add(i, RankPlayerInfo.GetData(i, pak.playerRankInfo[i]));
        }
        // The remaining-time countdown is set before the ranking list is stored.
        RankingMgr.Instance.SetRankingTimer(pak.timeRemaining);
        GameMgr.Instance.RankPlayerInfoDataMap.SetDic(dic);
    }
    #endregion

    #region 48 玩家称号

    /// <summary>
    /// C2S_RECORD_GET_USER_TITLES
    /// </summary>
    public static void Send_C2SRecordTitleData()
    {
        C2SRecordTitleListReqData pak = new C2SRecordTitleListReqData();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_titlelist_req_paket = AddMsgID(data, MsgCmdDef.HTTP_RECORD_GET_USER_TITLES.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_RECORD_GET_USER_TITLES, c2s_titlelist_req_paket, Msg_S2CRecordTitleData);
    }

    /// <summary>
    /// S2C_RECORD_TITLELIST
    /// </summary>
    private static void Msg_S2CRecordTitleData(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CRecordTitleListData>(bytes, dataLenth, MsgIDLength);
        for (int i = 0, max = pak.records.Count; i < max; i++)
        {
            // Each record is stored with its index and the user ID from the reply.
            GameMgr.Instance.ActivityLogDataMap.SetData(ActivityLogData.GetData(i, pak.records[i], pak.userid));
        }
    }

    #endregion

    #region 49 所有卡牌下行

    /// <summary>
    /// C2S_GET_CARD_ALL
    /// </summary>
    public static void Send_C2SCardAll()
    {
        var pak = new C2SCardAll();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_GET_CARD_ALL.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_GET_CARD_ALL, bytes, Msg_S2CCardAll);
    }

    /// <summary>
    /// Full card resync, requested by most purchase and reward handlers. It replaces every card
    /// record, the three decks and the three deck heroes, adds the owned heroes, and then re-checks
    /// the card red point.
    /// </summary>
    private static void Msg_S2CCardAll(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CCardAll>(bytes, dataLenth, MsgIDLength);

        foreach (var card in pak.cards)
        {
            GameMgr.Instance.SetCardData(CardData.GetData(card));
        }

        GameMgr.Instance.SetTeamInfo(1, pak.cardDeck1);
        GameMgr.Instance.SetTeamInfo(2, pak.cardDeck2);
        GameMgr.Instance.SetTeamInfo(3, pak.cardDeck3);

        GameMgr.Instance.SetTeamHero(1, pak.hero1);
        GameMgr.Instance.SetTeamHero(2, pak.hero2);
        GameMgr.Instance.SetTeamHero(3, pak.hero3);

        for (int i = 0, max = pak.heroList.Count; i < max; i++)
        {
            var data1 = pak.heroList[i];
            // Null hero entries and IDs of 0 or below are skipped.
            if (data1 == null || data1.id <= 0)
            {
                continue;
            }
            GameMgr.Instance.SetHaveHero(data1);
        }

        //红点事件
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Card);
    }

    #endregion

    #region 50 所有宝箱的基本数据

    /// <summary>
    /// C2S_SEL_ALL_CHEST
    /// </summary>
    public static void Send_C2SSelAllChest()
    {
        var pak = new C2SSelAllChest();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_SEL_ALL_CHEST.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_SEL_ALL_CHEST, bytes, Msg_S2CSelAllChest);
        GameLog.Log(GameLog.GameLogType.Init, "Send_C2SSelAllChest");
    }

    private static void Msg_S2CSelAllChest(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CSelAllChest>(bytes, dataLenth, MsgIDLength);

        GameLog.Log(GameLog.GameLogType.Init, "battle chest count = " + pak.battleChest.Count + "=======================");
        GameLog.Log(GameLog.GameLogType.Init, "free chest count = " + pak.freeChest.Count + "=======================");

        // has is the number of battle chests held before this reply. When it is 0, every chest is
        // created fresh without a lookup.
        int has = GameMgr.Instance.BattleChestDataList.GetDataList<BattleChestData>().Count;
        for (int i = 0, max = pak.battleChest.Count; i < max; i++)
        {
            var serverBcData = pak.battleChest[i];
            // A null chest is logged and skipped, leaving the local data for that slot as it was.
            if (serverBcData == null)
            {
                GameLog.LogError(GameLog.GameLogType.Init, "[Error]HttpProtocol::Msg_S2CSelAllChest.serverBcData is null! index = " + i);
                continue;
            }
            #region 每次登录有新的宝箱增加，需要提示打开
            BattleChestData bcData = null;
            if (has > 0)
            {
                bcData = GameMgr.Instance.BattleChestDataList.GetData<BattleChestData>(i);
            }

            if (bcData != null)
            {
                bcData.RefreshData(i, BattleChestType.BattleChest, serverBcData);
                GameMgr.Instance.BattleChestDataList.TestNotfy(bcData);
            }
            else
            {
                bcData = BattleChestData.GetData(i, BattleChestType.BattleChest, serverBcData);
                GameMgr.Instance.BattleChestDataList.SetData(bcData);
            }

            // A real chest, one with an ID above 0, that is flagged new queues a lobby show action
            // that broadcasts LobbyBoard_PlayNewBattleChest, plus an init action that broadcasts
            // LobbyBoard_InitPlayNewBattleChest. The lambdas capture the bcData of this iteration.
            if (bcData.ChestID > 0 && bcData.NewCheck)
            {
                GameUIShowManager.Instance.AddUIShowAction(GameUIShowData.GetData(
                    () =>
                    {
                        Messenger<int>.Broadcast(GameTools.ToName(MsgName.LobbyBoard_PlayNewBattleChest), bcData.ID);
                    }, GameState.Lobby, ShowPriorityType.PlayNewBattleChest, 0, () =>
                    {
                        Messenger<int>.Broadcast(GameTools.ToName(MsgName.LobbyBoard_InitPlayNewBattleChest), bcData.ID);
                    }));
            }
            #endregion
        }

        for (int i = 0, max = pak.freeChest.Count; i < max; i++)
        {
            // Free and crown chests are stored by index without the new-chest check.
            GameMgr.Instance.FreeChestDataList.SetData(BattleChestData.GetData(i, BattleChestType.FreeChest, pak.freeChest[i]));
        }

        for(int i = 0, max = pak.CrownChest.Count; i < max; i++)
        {
            GameMgr.Instance.CrownChestDataList.SetData(CrownChestData.GetData(i, pak.CrownChest[i]));
        }
        // The open count and flag are set after all three chest lists, and player properties are
        // then re-requested.
        GameMgr.Instance.GameDataChange(DataType.BattleChestOpenNowCount_I, pak.battleChest_openCurr);
        GameMgr.Instance.GameDataChange(DataType.BattleChestOpenNowFlag_B, pak.battleChest_openFlag);

        Send_C2SPlayerProperty();

    }
    #endregion

    #region 51 玩家属性下行 个人信息

    /// <summary>
    /// C2S_GET_PLAYER_PROPERTY
    /// </summary>
    public static void Send_C2SPlayerProperty()
    {
        var pak = new C2SPlayerProperty();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_GET_PLAYER_PROPERTY.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_GET_PLAYER_PROPERTY, bytes, Msg_S2CPlayerProperty);
    }

    /// <summary>
    /// Applies each changed value with UpdateGameData. This is where the properties re-requested by
    /// the many handlers that call Send_C2SPlayerProperty get applied.
    /// </summary>
    private static void Msg_S2CPlayerProperty(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CPlayerProperty>(bytes, dataLenth, MsgIDLength);

        for (int i = 0; i < pak.changeItem.Count; i++)
        {
            GameMgr.Instance.UpdateGameData(pak.changeItem[i]);
        }
    }

    #endregion

    #region 52 发送公会求援卡牌
    // C2S_GUILD_REQ_CARD 
    public static void Send_C2S_RequestCard(int cardID)
    {
        var pak = new DortaZo.C2SGuildReqCard();
        pak.cardTId = cardID;
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.MSGID_C2S_GUILD_REQ_CARD.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.MSGID_C2S_GUILD_REQ_CARD, packagePak, Msg_S2C_RequestCard);
    }

    private static void Msg_S2C_RequestCard(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CGuildReqCard>(bytes, dataLenth, MsgIDLength);

        // Adds the requested card to the guild chat data and then updates the daily donation info
        // from the reply.
        var info = Formatfactory.GetRequestCardInfo(pak.reqCard, 0);
        GuildManager.Instance.AddChatData(info, -1);
        GuildManager.Instance.SetDailyDonationInfo(pak.daily);
    }

    #endregion

    #region SDKCheck  发送SDK检测验证和新账号建立 C2S_SDK_CHECK
    /// <summary>
    /// Sends the SDK credentials without a stored token; the reply supplies the token that later
    /// requests use.
    /// </summary>
    public static void Send_C2S_SDKCheck(string accessId, string userName, string token, string channelId)
    {
        var pak = new C2SSDKCheck();
        pak.accessId = accessId;
        pak.username = userName;
        pak.Token = token;
        pak.channelId = channelId;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_SDK_CHECK.ToMsgID());
        GameLog.Log(GameLog.GameLogType.Init, "HttpProtocol Send_C2S_SDKCheck() accessId=" + accessId + " userName=" + userName + " URL=" + URL);
        HttpMessageManager.Push(MsgCmdDef.HTTP_SDK_CHECK, packagePak, Msg_S2C_SDKCheck);
    }

    //MSGID_S2C_SDK_RET_CHECK 返回SDK检测验证和新账号建立信息S2C_RET_SDK_CHECK
    private static void Msg_S2C_SDKCheck(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        S2CSDKCheck ret = ProtobufHelper.Deserialize<S2CSDKCheck>(bytes, dataLenth, MsgIDLength);
        // Token_S stored here is the token that every later tokened request copies. The token and
        // resFlag are then broadcast as the registration result, followed by an account-change
        // notice.
        GameMgr.Instance.GameDataChange(DataType.Token_S, ret.token);
        GameLog.Log(GameLog.GameLogType.Init, "resFlag=" + ret.resFlag);
        Messenger<string , int>.Broadcast(GameTools.ToName(MsgName.RegisterMsgFinish), ret.token , ret.resFlag);
        Messenger.Broadcast(GameTools.ToName(MsgName.LoginBoard_AccountChange));
        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2C_Register");
    }
    #endregion

    #region 53 发送充值订单结果校验  C2S_REQ_CHECK_ORDER
    public static void Send_C2SReqCheckOrder(int state, string orderid, string tradeid)
    {
        var pak = new C2SReqCheckOrder();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.orderid = orderid;
        pak.tradeid = tradeid;
        pak.state = state;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_PAYSDK_CHECK_ORDER.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_PAYSDK_CHECK_ORDER, packagePak, Msg_S2CResCheckOrder);

        GameLog.Log(GameLog.GameLogType.Init, "HttpProtocol Send_C2SReqCheckOrder() orderid = " + orderid + " tradeid=" + tradeid + " state=" + state);
    }

    //MSGID_S2C_RES_CHECK_ORDER 返回充值订单结果校验 S2C_RES_CHECK_ORDER
    private static void Msg_S2CResCheckOrder(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        DortaZo.S2CResCheckOrder retCheckOrder = ProtobufHelper.Deserialize<DortaZo.S2CResCheckOrder>(bytes, dataLenth, MsgIDLength);
        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2CResCheckOrder orderid = " + retCheckOrder.orderid + " state=" + retCheckOrder.state + " paytype=" + retCheckOrder.paytype + " ");

        // States 1 and 2 leave the check timer running. State 0 stops it without granting
        // anything. State 3 stops it and applies the purchase: paytype 1 as gems, paytype 2 as a
        // monthly card, and then the first-recharge reward state is refreshed. Any other state
        // does nothing.
        switch (retCheckOrder.state)
        {
            case 1:
            case 2:                
                break;
            case 0:
                CheckOrderTimer.Clear();
                break;
            case 3:
                CheckOrderTimer.Clear();
                
                if (retCheckOrder.paytype == 1)
                {
                    RefreshGems(retCheckOrder.gews);
                }
                else if(retCheckOrder.paytype == 2)
                {
                    RefreshMonth(retCheckOrder.monthcard);
                }
                ActivityMainBoardManager.Instance.RefreshFirstReward();
                break;
        }
    }
    #endregion

    #region 54 发送订单获取之后的ID  C2S_REQ_ORDERID
    public static void Send_C2SReqOrderId(int payid)
    {
        var pak = new C2SReqOrderId();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.payid = payid;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_PAYSDK_REQ_ORDERID.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_PAYSDK_REQ_ORDERID, packagePak, Msg_S2CResOrderId);

        GameLog.Log(GameLog.GameLogType.Init, "HttpProtocol Send_C2SReqOrderId() payid = " + payid);
    }

    //MSGID_S2C_RES_ORDERID 返回生成的充值订单号  S2C_RES_ORDERID
    private static void Msg_S2CResOrderId(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        DortaZo.S2CResOrderId retOrderId = ProtobufHelper.Deserialize<DortaZo.S2CResOrderId>(bytes, dataLenth, MsgIDLength);
        GameLog.Log(GameLog.GameLogType.Init, "Msg_S2CResOrderId payid = " + retOrderId.payid + " orderid=" + retOrderId.orderid + " result=" + retOrderId.result + " money=" + retOrderId.money);


        // Result 0 means no order was created, and an error board is shown. Any other result hands
        // the returned order to the SDK payment call.
        if (retOrderId.result == 0)
        {
            MessageBoard.Push(GameTools.ToLanguage("SDK_ERROR_1"), string.Empty, string.Empty, string.Empty, null, null, false);
        }
        else
        {
            PayParams payParams = new PayParams();
            payParams.orderId = retOrderId.orderid;
            payParams.userId = LoginMgr.SDK_AccessId;
            payParams.productId = retOrderId.payid.ToString();
            payParams.productName = string.Empty;
            payParams.prodectDesc = string.Empty;

            // Both the price and the coin count are set to the server's money value, with a
            // quantity of 1 and empty role fields.
            payParams.price = retOrderId.money;
            payParams.buyNum = 1;
            payParams.coinNum = retOrderId.money;
            payParams.roleId = string.Empty;
            payParams.roleName = string.Empty;
            payParams.roleLevel = 0;
            payParams.@extension = string.Empty;
            // pay returning false means the SDK did not start the payment, and an error board is
            // shown. The outcome of a started payment arrives later through PayResultCb.
            if (!SdkHelper.Instance.pay(payParams, PayResultCb, null))
            {
                MessageBoard.Push(GameTools.ToLanguage("SDK_ERROR_2"), string.Empty, string.Empty, string.Empty, null, null, false);
            }
        }
    }

    /// <summary>
    /// 请求充值回调
    /// </summary>
    /// <param name="payRet"></param>
    /// <param name="userData"></param>
    private static void PayResultCb(PayResult payRet, object userData)
    {
        // Logged under the Error log type whatever the outcome.
        GameLog.Log(GameLog.GameLogType.Error, "HttpProtocol PayResultCb() payRet.isSuccessful=" + payRet.isSuccessful);
        if (payRet.isSuccessful)
        {            
            // On success, the order and trade IDs are handed to CheckOrderTimer.
            // Msg_S2CResCheckOrder clears that timer when a check returns state 0 or 3.
            CheckOrderTimer.StartCheckOrderID(payRet.orderId, payRet.tradeId);        
        }
        else
        {            
            MessageBoard.Push(GameTools.ToLanguage("SDK_ERROR_3"), string.Empty, string.Empty, string.Empty, null, null, false);
        }
    }
    #endregion

    #region 55 改名 C2S_SET_NAME
    public static void Send_C2S_Rename(string name)
    {
        var pak = new C2SSetName();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.newName = name;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_setname_paket = AddMsgID(data, MsgCmdDef.HTTP_SET_NAME.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_SET_NAME, c2s_setname_paket, Msg_S2C_ReName);
    }

    private static void Msg_S2C_ReName(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CSetName>(bytes, dataLenth, MsgIDLength);
        // The rename count and the new name are taken from the reply, not from the name that was
        // sent.
        GameMgr.Instance.GameDataChange(DataType.SetNameCount_I, pak.setNameNum);
        GameMgr.Instance.GameDataChange(DataType.Name_S, pak.newName);
        Messenger.Broadcast(GameTools.ToName(MsgName.ChangeNameBoard_ChangeNameSuccess));

        // Only gem costs are reported, as ChangeName gem purchases.
        for(int i = 0, max = pak.costItem.Count; i < max; i++)
        {
            var item = pak.costItem[i];
            switch(item.type)
            {
                case DortaZo.CHANGETYPE.COST_GEMS:
                    {
                        GameMgr.Instance.BroadcastGemsPurchase(item.num, TalkingDataGemsPurchaseType.ChangeName);
                        break;
                    }
            }
        }

        // A count of 2 or more fires the ChangeName analytics event; a count of 1 does not.
        if(pak.setNameNum >= 2)
        {
            //TalkingData事件：改名
            GameMgr.Instance.CustomEvent("ChangeName");
        }

        //发送刷新玩家属性协议
        Send_C2SPlayerProperty();
    }
    #endregion

    #region 56 选择默认队伍 C2S_CARD_BATTLE_DECK
    public static void Send_C2S_SelectTeam(int teamID)
    {
        var pak = new C2SCardBattleDeck();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.deck = teamID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_card_battle_deck_paket = AddMsgID(data, MsgCmdDef.HTTP_CARD_BATTLE_DECK.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_CARD_BATTLE_DECK, c2s_req_card_battle_deck_paket, Msg_S2C_card_battle_deck);
    }

    private static void Msg_S2C_card_battle_deck(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CCardBattleDeck>(bytes, dataLenth, MsgIDLength);

        // The current team is set from the deck the server echoes back.
        GameMgr.Instance.GameDataChange(DataType.CurTeamID_I, pak.deck);
    }
    #endregion

    #region 57 打点计时器下行 C2S_TICK_INFO
    public static void Send_C2STickInfo()
    {
        var pak = new C2STickInfo();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        // Asks for the counts of three tick types: achievements, mail and PVE mail.
        pak.tickTypes.Add(TickType.achievement);
        pak.tickTypes.Add(TickType.mail);
        pak.tickTypes.Add(TickType.pveMail);

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_PLAY_TICK.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_PLAY_TICK, bytes, Msg_S2CTickInfo);

    }

    private static void Msg_S2CTickInfo(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CTickInfo>(bytes, dataLenth, MsgIDLength);

        foreach (var item in pak.tickObjects)
        {
            // Null tick entries are skipped; each remaining entry sets the count for its function
            // type.
            if (item != null)
            {
                Singleton<TickInfoManager>.Instance.SetFunctionCount(item.tickType, item.num);
            }
        }
    }

    #endregion

    #region 58 解锁下行

    /// <summary>
    /// C2S_UNLOCKING
    /// </summary>
    public static void Send_C2SUnlocking()
    {
        var pak = new C2SUnlocking();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        GameLog.Log(GameLog.GameLogType.Init, "HttpProtocol SendUnLocking() -------------------------");
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] bytes = AddMsgID(data, MsgCmdDef.HTTP_UNLOCKING.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_UNLOCKING, bytes, Msg_S2CUnlocking);
    }

    private static void Msg_S2CUnlocking(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<S2CUnlocking>(bytes, dataLenth, MsgIDLength);
        // The unlock data from the reply is passed to the function-open manager as it is.
        Singleton<FunctionOpenManager>.Instance.SetUnlockingData(pak.unlocking);
    }

    #endregion

    #region 59 登陆后下行未读邮件数量 C2S_UNREAD_MAILNUM

    public static void Send_C2S_UnReadMailCount()
    {
        var pak = new C2SUnReadMailCount();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] c2s_req_UnReadMail_paket = AddMsgID(data, MsgCmdDef.HTTP_UNREAD_MAILNUM.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_UNREAD_MAILNUM, c2s_req_UnReadMail_paket, Msg_S2C_UnReadMailCount);
    }

    private static void Msg_S2C_UnReadMailCount(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        DortaZo.S2CUnReadMailCount mailCount = ProtobufHelper.Deserialize<DortaZo.S2CUnReadMailCount>(bytes, dataLenth, MsgIDLength);

        // The unread mail count is stored as game data for listeners of UnReadMailCount_I.
        GameMgr.Instance.GameDataChange(DataType.UnReadMailCount_I, mailCount.count);
        GameLog.Log(GameLog.GameLogType.Init, "UnReadMailCount = " + mailCount.count);
    }
    #endregion

    #region 60 使用卡牌
    public static void Send_C2S_UseCard(int teamID, int cardID, int slotIndex)
    {
        var pak = new C2SCardUse();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.deck = teamID;
        pak.cardId = cardID;
        pak.deckPos = slotIndex;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] useCardPak = AddMsgID(data, MsgCmdDef.HTTP_CARD_USE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_CARD_USE, useCardPak, Msg_S2C_UseCard);
    }

    private static void Msg_S2C_UseCard(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CCardUse>(bytes, dataLenth, MsgIDLength);

        // Updates one deck slot using the deck, position and card the server echoes back, not the
        // values that were sent.
        GameMgr.Instance.SetTeamInfo(pak.deck, pak.deckPos, pak.cardId);
    }
    #endregion

    #region 61 使用英雄
    public static void Send_C2SHeroUse(int teamID, int heroID)
    {
        var pak = new C2SHeroUse();
        pak.token = GameMgr.Instance.QueryString(DataType.Token_S);
        pak.deck = teamID;
        pak.heroId = heroID;

        byte[] data = ProtobufHelper.Serialize(pak);
        byte[] packagePak = AddMsgID(data, MsgCmdDef.HTTP_HERO_USE.ToMsgID());
        HttpMessageManager.Push(MsgCmdDef.HTTP_HERO_USE, packagePak, Msg_S2CHeroUse);
    }

    private static void Msg_S2CHeroUse(object data)
    {
        var bytes = data as byte[];
        var dataLenth = bytes.Length - MsgIDLength;
        var pak = ProtobufHelper.Deserialize<DortaZo.S2CHeroUse>(bytes, dataLenth, MsgIDLength);

        // The hero is set for the deck the reply names, using the same echo rule as card use.
        GameMgr.Instance.SetTeamHero(pak.deck, pak.heroId);
    }
    #endregion
}
