/*
 * Handles server messages for a Unity client: each public or private method carries an
 * APIMethodAttribute naming the message id it answers to, and all share the signature (bytes, len,
 * start), which is handed as is to ProtobufHelper.Deserialize or to a queue. Connection and error
 * messages set SocketClient flags or show a MessageBoard notice whose callback broadcasts a
 * GameInputType to the game state machine through Summoner.Messenger. Battle start, ready and end
 * messages set up BattleManager, BattlePlayerManage and BattleCardDataManager directly, while most
 * in-battle updates are queued raw in BattleProtocolManager. Guild messages turn protobuf data
 * into ObjectData through Formatfactory and feed it to the shared GuildManager singleton.
 */
using DortaZo;
using System;
using UnityEngine;

public class ProtocolAPI
{
    /// <summary>
    /// 更新Token.
    /// </summary>
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_TOKEN_RESPONSE)]
    public void TokenResponse(byte[] bytes, int len, int start)
    {
        // Runs after the server answers the token request; the token flag is set before any
        // branching, so it is true whichever gameflag follows.
        GameLog.Log(GameLog.GameLogType.Net, "ProtocolAPI TokenResponse() ------------------");
        var mData = ProtobufHelper.Deserialize<S2CTokenResult>(bytes, len, start);
        GameLog.Log(GameLog.GameLogType.Observer, "ProtocolAPI TokenResponse() ------------------MSGID_TOKEN_RESPONSE gameflag=" + mData.gameflag);
        SocketClient.IfToken = true;
        // gameflag 0 sends the state machine to the lobby, 1 rejoins a running PVP battle, and any
        // other value does neither but still reaches the guild check below.
        if (mData.gameflag == 0)
            Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.EnterLobby);
        else if (mData.gameflag == 1)
            BattleManager.ReconnectionPVP();

        // Independent of gameflag: a stored guild id above zero triggers a guild-enter request
        // over the socket, whose answer arrives in S2C_EnterGuild.
        if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I) > 0)
            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_GuildEnter();
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.CROODS_SOCKET_ERROR)]
    public void SocketError(byte[] bytes, int len, int start)
    {
        // The numeric error code picks the localized text, e.g. code 5 looks up the key
        // "Socket_Error_5".
        var mData = ProtobufHelper.Deserialize<SocketErrorData>(bytes, len, start);
        GameLog.LogError(GameLog.GameLogType.Observer, "ProtocolAPI SocketError() SOCKET_ERROR error_code=" + (int)mData.code + " ZZZZZZZZZZZZZZZZZZZZZZZZZZZ");

        // Handed to MessageBoard.Push as its callback; when run, it ends the game through the
        // state machine rather than returning to the lobby.
        Action action = delegate
        {
            Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
        };

        MessageBoard.Push(GameTools.ToLanguage("Socket_Error_" + (int)mData.code), string.Empty, string.Empty, string.Empty, action, null, false);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_CLIENT_RELOGINED)]
    public void LoginError(byte[] bytes, int len, int start)
    {
        // Carries no payload, so nothing is deserialized; the text reuses the key
        // "Socket_Error_3", the same one a socket error with code 3 shows.
        GameLog.LogError(GameLog.GameLogType.Observer, "ProtocolAPI SocketError() MSGID_CLIENT_RELOGINED LLLLLLLLLLLLLLLLLLLLLL");

        // Same end-game callback as in SocketError.
        Action action = delegate
        {
            Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
        };

        MessageBoard.Push(GameTools.ToLanguage("Socket_Error_3"), string.Empty, string.Empty, string.Empty, action, null, false);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_TEAM_EXIT)]
    public void TeamExit(byte[] bytes, int len, int start)
    {
        // Also carries no payload; the notice uses the "Out_Of_Time" key.
        GameLog.Log(GameLog.GameLogType.Observer, "ProtocolAPI TeamExit() --------------------------------- MSGID_S2C_TEAM_EXIT");
        // The callback sends CancelQueue, not ToEndGame, so the player is taken out of the queue
        // instead of out of the game.
        Action action = delegate
        {
            Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.CancelQueue);
        };

        MessageBoard.Push(GameTools.ToLanguage("Out_Of_Time"), string.Empty, string.Empty, string.Empty, action, null, false);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_START)]
    public void GameStart(byte[] bytes, int len, int start)
    {

        // The whole bytes array is written, not just the len bytes from start.
        GameTools.WriteFile(bytes, true, "croods_rec.data");

        var mData = ProtobufHelper.Deserialize<S2CGameStartData>(bytes, len, start);
        GameLog.Log(GameLog.GameLogType.Observer, "ProtocolAPI GameStart() ==================================== MSGID_S2C_GAME_START maplv=" + mData.maplv + " data.countdown=" + mData.countdown);

        // timestamp is divided by 1000 and taken off Unity's seconds-since-startup clock, so with
        // realtimeSinceStartup 120.5 and timestamp 2500 the enter time passed to InitBattle is
        // 118.0.
        float mEnterTime = Time.realtimeSinceStartup - (float)mData.timestamp / 1000f;

        // 友谊战不经过匹配（StartReadyPVP），开战时才设为PVP
        if (mData.type == (int)BattleEndType.GuildPVP)
        {
            BattleManager.StartFriendlyPVP();
        }

        // eventflag is turned into a bool by comparing with 1, so any other value, 0 included,
        // passes false.
        SingletonMonoBehaviour<BattleManager>.Instance.InitBattle(mData.eventflag == 1, mData.maplv, mEnterTime);
        // Order matters for callers reading state: battle and players are set up and the countdown
        // set before the state moves to Init, and the guild view is closed last.
        Singleton<BattlePlayerManage>.Instance.CreatePVPPlayerData(mData);
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.SetStartTimer(mData.countdown);
        SingletonMonoBehaviour<BattleManager>.Instance.SetState(BattleState.Init);
        SingletonObserver<GuildManager>.Instance.Close();
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_FINISH)]
    public void GameEnd(byte[] bytes, int len, int start)
    {
        // The end message is handled two ways depending on the battle state.
        GameLog.Log(GameLog.GameLogType.Observer, "ProtocolAPI GameEnd() ==================================== MSGID_S2C_GAME_FINISH EEEEEEEEEEEEEEEEEEEEEEEE");

        // Outside the Start state the raw buffer joins the same BattleProtocolManager queue used
        // by the in-battle updates, instead of leaving the battle at once.
        if (SingletonMonoBehaviour<BattleManager>.Instance.State != BattleState.Start)
        {
            Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
            return;
        }

        // Only in the Start state does the client go straight back to the lobby.
        Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.EnterLobby);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_READY)]
    public void GameReady(byte[] bytes, int len, int start)
    {
        // power must hold at least two entries, since the log line reads index 0 and 1 before any
        // timer or energy update.
        var mData = ProtobufHelper.Deserialize<S2CGameReadyData>(bytes, len, start);
        GameLog.Log(GameLog.GameLogType.Observer, "ProtocolAPI GameReady() --------------------------------- MSGID_S2C_GAME_READY countdown=" + mData.countdown + " power_1=" + mData.power[0] + " power_2=" + mData.power[1]);
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.SetStartTimer(mData.countdown);
        // The own player's energy is chosen by side: Player_A reads power[0] and every other
        // player type reads power[1].
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.RefreshEnergyValue(mData.power[Singleton<BattlePlayerManage>.Instance.SelfPlayerType == PlayerTypeName.Player_A ? 0 : 1]);
    }

    /// <summary>
    /// From here to GetChat each handler decodes nothing; the raw buffer, length and offset are
    /// queued in BattleProtocolManager.AddBattleProtocol, which owns the decoding of these battle
    /// updates.
    /// </summary>
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_ADD_ITEM)]
    public void GameAddItem(byte[] bytes, int len, int start)
    {
        // Same forward as GameEnd uses when the battle is not in the Start state.
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_PUT_RES)]
    public void GameAddItemRes(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_MOVE)]
    public void ItemSynMove(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_POS)]
    public void ItemSynPos(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SKILL_START)]
    public void ItemStartAttack(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SKILL_FLY)]
    public void ItemProjectile(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    /// <summary>
    /// Hit and magic damage use two message ids but end in the same queue.
    /// </summary>
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_MAKE_HARM)]
    public void ItemBeHit(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_MAGIC_HARM)]
    public void MagicHurt(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_OBJ_BUFF_CHANGES)]
    public void BuffChanges(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_DEL_ITEM)]
    public void ItemDel(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_OBJ_STATE_CHANGES)]
    public void ActiveChanges(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_OBJ_CHANGE_POS)]
    public void ChangePos(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    /// <summary>
    /// Power changes are queued here, while GameReady sets energy directly.
    /// </summary>
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_POWER_ADDED)]
    public void PowerAdd(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_BORNTIME_SYN)]
    public void ShowUICoolDown(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_MONST_JUMP)]
    public void ItemJump(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    /// <summary>
    /// Countdown changes are queued too, although GameStart and GameReady call SetStartTimer
    /// directly.
    /// </summary>
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_COUNTDOWN_CHANGE)]
    public void SyncTime(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_POWER_ADDTIME_CHANGE)]
    public void S2CGamePowerAddTimeChange(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    /// <summary>
    /// Chat emotes during battle go through the battle queue, not GuildManager.
    /// </summary>
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GAME_FACIAL_CHAT)]
    public void GetChat(byte[] bytes, int len, int start)
    {
        Singleton<BattleProtocolManager>.Instance.AddBattleProtocol(bytes, len, start);
    }

    #region 公会
    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_ENTER)]
    public void S2C_EnterGuild(byte[] bytes, int len, int start)
    {
        // Answers the guild-enter request sent from TokenResponse or from S2CGuildAccept; it
        // rebuilds the whole guild state from one snapshot.
        var mData = ProtobufHelper.Deserialize<S2CGuildEnter>(bytes, len, start);
        // Clearing first keeps entries from an earlier snapshot from being mixed into the lists
        // rebuilt below.
        SingletonObserver<GuildManager>.Instance.ResetData();
        //基本信息设置
        SingletonObserver<GuildManager>.Instance.SetDailyDonationInfo(mData.daily);
        // The guild id stored here is the value TokenResponse later checks (greater than zero) to
        // decide whether to send a guild-enter request.
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildID_I, mData.guildInfo.id);
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildMemberLv, (int)mData.daily.memberlv);
        SingletonObserver<GuildManager>.Instance.SetMyGuildData(Formatfactory.GetGuildData(mData.guildInfo));
        // The icon field is an id into the head portrait table; only the icon name found there is
        // stored.
        TD_HeadPortraitData mIconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(mData.guildInfo.icon);
        if (mIconData != null)
            SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildIcon_S, mIconData.IconName);
        else
            GameLog.LogError(GameLog.GameLogType.Observer, "NO GUILDICON !");
        SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.GuildName_S, mData.guildInfo.name);
        //成员聊天数据
        foreach (var item in mData.content)
        {
            // Snapshot entries are added with a second argument of -1, unlike live messages later,
            // which use the one-argument AddChatData; chat, card requests, system news, videos and
            // fight requests are added category by category, not interleaved.
            SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetTalkInfo(item), -1);
        }
        //请求卡片数据
        foreach (var item in mData.reqCard)
        {
            // The donor id 0 is passed here, while a live donation passes the real donateId.
            SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetRequestCardInfo(item, 0), -1);
        }

        //宗门动态数据
        foreach (var item in mData.sysInfo)
        {
            SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetPersonnelInfo(item), -1);
        }
        //视频分享数据
        foreach (var item in mData.videoInfo)
        {
            SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetVideoShareData(item), -1);
        }
        //友谊赛聊天数据
        foreach (var item in mData.fightReqInfo)
        {
            SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetFriendlyBattleData(item), -1);
        }
        //友谊赛聊天数据
        foreach (var item in mData.fightInfo)
        {
            // Fight records come in two kinds: FIGHT entries become a running friendly fight using
            // the record's own index, and every other type becomes a finished-fight result.
            if (item.type == GuildContentType.FIGHT)
            {
                SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetFriendlyFight(item, item.index), -1);
            }
            else
            {
                SingletonObserver<GuildManager>.Instance.AddChatData(Formatfactory.GetFriendlyBattleResult(item), -1);
            }
        }
        // Reported only after all lists are filled.
        SingletonObserver<GuildManager>.Instance.EnterGuildSuccess();
        //如果有loading正在转则关闭
        HttpLoadingBoard.Hidden();
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_CHAT)]
    public void S2C_GuildChat(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildChat>(bytes, len, start);
        // A single live chat line, added with the one-argument overload.
        ObjectData mObjectData = Formatfactory.GetTalkInfo(mData.chat);
        SingletonObserver<GuildManager>.Instance.AddChatData(mObjectData);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_REQ_CARD)]
    public void S2C_RequestCard(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildReqCard>(bytes, len, start);
        ObjectData mObjectData = Formatfactory.GetRequestCardInfo(mData.reqCard);
        // Everyone in the guild gets the request, but the daily donation counters are only
        // replaced when the requester is the local player.
        if (mData.reqCard.pId == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            SingletonObserver<GuildManager>.Instance.SetDailyDonationInfo(mData.daily);
        }
        SingletonObserver<GuildManager>.Instance.RequestCardSuccess(mObjectData);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_DONATE_CARD)]
    public void S2CGuildDonateCard(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildDonateCard>(bytes, len, start);
        //设置聊天数据
        DortaZo.GuildReqCard mGuildDonateInfo = mData.reqCard;
        // The donor id is passed both into the chat entry and to DonateCard next to the donor
        // name.
        ObjectData mObjectData = Formatfactory.GetRequestCardInfo(mGuildDonateInfo, mData.donateId);
        SingletonObserver<GuildManager>.Instance.DonateCard(mObjectData, mData.donateName, mData.donateId);
        // 卡友谊赠卡
        SingletonMonoBehaviour<GameMgr>.Instance.CustomEvent("Donate_" + mData.reqCard.cardId);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_RATIFY)]
    public void S2CGuildAccept(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildAccept>(bytes, len, start);
        //审批的是自己则直接拉取宗门信息
        if (mData.sysInfo.targetPId != string.Empty && int.Parse(mData.sysInfo.targetPId) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            // When the approved player is the local one, the client has no guild state yet, so the
            // full snapshot is requested over HTTP instead of patching lists.
            HttpProtocol.Send_C2SGuildEnterHttp();
        }
        else
        {
            // For others, the pending entry at index is removed before the approval notice is
            // added, so the application and its result do not both show.
            SingletonObserver<GuildManager>.Instance.RemovePersonnelInfo(mData.index);
            SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(Formatfactory.GetPersonnelInfo(mData.sysInfo));
        }
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_ADD)]
    public void S2CGuildJoin(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildAdd>(bytes, len, start);
        // A join adds a notice only; nothing is removed, unlike ratify and refuse.
        SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(Formatfactory.GetPersonnelInfo(mData.sysInfo));
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_REFUSE)]
    public void S2CGuildReject(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildRejects>(bytes, len, start);
        // Same remove-then-add order as the approval branch in S2CGuildAccept.
        SingletonObserver<GuildManager>.Instance.RemovePersonnelInfo(mData.index);
        SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(Formatfactory.GetPersonnelInfo(mData.sysInfo));
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_LEAVE)]
    public void S2CGuildQuit(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildLeave>(bytes, len, start);
        // sysInfo must hold at least one entry; the first always describes the member who left.
        ObjectData leaverInfo = Formatfactory.GetPersonnelInfo(mData.sysInfo[0]);

        //如果数量大于1那么会有转移宗主的消息
        if (mData.sysInfo.Count > 1)
        {
            // A second entry is the leader hand-over notice; it is added before QuitSuccess runs.
            ObjectData newLeaderInfo = Formatfactory.GetPersonnelInfo(mData.sysInfo[1]);
            SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(newLeaderInfo);
        }
        SingletonObserver<GuildManager>.Instance.QuitSuccess(leaverInfo, mData.leaderPId);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_DAILY)]
    public void S2CGuildDaily(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildDonateCardDaily>(bytes, len, start);
        // Replaces the daily donation counters, as S2C_EnterGuild does at entry.
        SingletonObserver<GuildManager>.Instance.SetDailyDonationInfo(mData.daily);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_ONLINE)]
    public void S2CGuildOnline(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildOnline>(bytes, len, start);
        // Online and total member counts are passed together.
        SingletonObserver<GuildManager>.Instance.SetOnlineNum(mData.onlineNum, mData.memberNum);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_KICK)]
    public void S2CGuildKick(byte[] bytes, int len, int start)
    {
        // Decoded with the same message type as promote and demote; only its sysInfo is turned
        // into a notice.
        var mData = ProtobufHelper.Deserialize<S2CGuildMemberLvChange>(bytes, len, start);
        ObjectData mObj = Formatfactory.GetPersonnelInfo(mData.sysInfo);
        SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(mObj);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_PROMOTE)]
    public void S2CGuildPromoteBroad(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildMemberLvChange>(bytes, len, start);
        // An optional second notice is added first, so it comes before the main sysInfo notice.
        if (mData.sysInfoOptional != null)
        {
            SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(Formatfactory.GetPersonnelInfo(mData.sysInfoOptional));
        }
        // The main notice is always added, whether or not the optional one came.
        SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(Formatfactory.GetPersonnelInfo(mData.sysInfo));
        //如果有loading正在转则关闭
        HttpLoadingBoard.Hidden();
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_DEMOTE)]
    public void S2CGuildDemoteBroad(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildMemberLvChange>(bytes, len, start);
        ObjectData mObj = Formatfactory.GetPersonnelInfo(mData.sysInfo);
        SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(mObj);
        //如果有loading正在转则关闭
        HttpLoadingBoard.Hidden();
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_APPLY)]
    public void S2CGuildApplyBroad(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildApplyOther>(bytes, len, start);
        // One apply message may carry several notices, each added in order.
        foreach (var item in mData.sysInfo)
        {
            SingletonObserver<GuildManager>.Instance.PersonnelChangeSuccess(Formatfactory.GetPersonnelInfo(item));
        }
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.GUILD_ERROR)]
    public void S2CGuildError(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CErrorGuild>(bytes, len, start);
        // The code picks the text, e.g. code 7 looks up "ErrorCodeGuild_7".
        MessageBoard.Push(GameTools.ToLanguage("ErrorCodeGuild_" + (int)mData.code), string.Empty, string.Empty, string.Empty);
        // Runs for every error code, not only for application errors.
        SingletonObserver<GuildManager>.Instance.DeleteLastApply();
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_CHANGE)]
    public void S2CGuildSetting(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildSet>(bytes, len, start);
        // The changed settings are passed as they came from the server, without going through
        // Formatfactory.
        SingletonObserver<GuildManager>.Instance.GuildSettingSuccess(mData.info);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_VIDEO_SHARE)]
    public void S2CGuildVideo(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildVideoShare>(bytes, len, start);
        // A negative delIndex means no video is removed; zero or more removes that entry before
        // the new one is added.
        if (mData.delIndex >= 0)
        {
            SingletonObserver<GuildManager>.Instance.RemoveVideo(mData.delIndex);
        }
        ObjectData mObjectData = Formatfactory.GetVideoShareData(mData.videoShareInfo);
        SingletonObserver<GuildManager>.Instance.AddChatData(mObjectData);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_FIGHT_REQ)]
    private static void S2C_GuildFriendBattleApply(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildFightReq>(bytes, len, start);
        // Fight requests are turned into the same kind of entry S2C_EnterGuild builds from
        // fightReqInfo.
        ObjectData mObjectData = Formatfactory.GetFriendlyBattleData(mData.fightReq);
        SingletonObserver<GuildManager>.Instance.FriendlyBattleApplySuccess(mObjectData);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_FIGHT_CANCEL)]
    private static void S2C_GuildFriendBattleCancel(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildFightCancel>(bytes, len, start);
        // Only the index is sent, so GuildManager finds the request by position.
        SingletonObserver<GuildManager>.Instance.FriendlyBattleCancel(mData.index);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_FIGHT_START)]
    private static void S2C_FriendlyBattleAccept(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildFight>(bytes, len, start);
        // Here delIndex goes into the formatter, whereas S2C_FriendlyBattleEnd passes it straight
        // to GuildManager.
        ObjectData mObjectData = Formatfactory.GetFriendlyFight(mData.fightInfo, mData.delIndex);
        SingletonObserver<GuildManager>.Instance.FriendlyBattleAcceptSuccess(mObjectData);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_FIGHT_FINISH)]
    private static void S2C_FriendlyBattleEnd(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CGuildFight>(bytes, len, start);
        // The same message type as the accept handler, but turned into a result entry.
        ObjectData mObjectData = Formatfactory.GetFriendlyBattleResult(mData.fightInfo);
        SingletonObserver<GuildManager>.Instance.FriendlyBattleEnd(mObjectData, mData.delIndex);
    }

    [APIMethodAttribute(FunctionName = MsgCmdDef.MSGID_S2C_GUILD_SCORE)]
    public void S2C_GuildScore(byte[] bytes, int len, int start)
    {
        var mData = ProtobufHelper.Deserialize<S2CScoreRefresh>(bytes, len, start);
        // Only the score value is taken from the message.
        SingletonObserver<GuildManager>.Instance.SetGuildScore(mData.score);
    }
    #endregion
}
