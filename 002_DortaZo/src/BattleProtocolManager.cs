/*
 * Registers, for each battle message id the server sends, the structure type its body decodes
 * into, and queues raw received battle packets as actions that run during per-frame updates. Init
 * builds both the id-to-type table and the action list, so it has to run before any other member
 * is used. AddBattleProtocol queues packets and also writes their bytes to a file; UpdateAction
 * advances the queue; Clear resets it.
 */
using System;
using System.Collections.Generic;
using TAction;
using DortaZo;

/// <summary>
///  对象战斗中的各类协议
/// </summary>
public class BattleProtocolManager : Singleton<BattleProtocolManager>
{
    /// <summary>
    /// Lookup from server message id to the type its body is decoded into.
    /// </summary>
    private Dictionary<MsgCmdDef, Type> _battleProtocolTypeMap;
    /// <summary>
    /// Queue of packets waiting to be processed.
    /// </summary>
    private TActionListManage ActionProtocolManage;

    protected override void Init()
    {
        // The table is rebuilt each time Init runs, so repeated Add calls never meet a key already
        // present.
        _battleProtocolTypeMap = new Dictionary<MsgCmdDef, Type>();
        // SC协议
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_START, typeof(S2CGameStartData));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_FINISH, typeof(S2CGameFinish));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_ADD_ITEM, typeof(S2CGameCreateNewItem));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_PUT_RES, typeof(S2CGameUseItemResult));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_OBJ_MOVE, typeof(S2CGameMakeMove));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_SYN_MOVE, typeof(S2CGameSyncMove));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_SYN_POS, typeof(S2CGameSyncPos));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_SKILL_START, typeof(S2CGameSkillStart));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_SKILL_FLY, typeof(S2CGameSkillFly));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_MAKE_HARM, typeof(S2CGameMakeHarm));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_FIGHTBACK_HARM, typeof(S2CGameFightBackHarm));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_MAGIC_HARM, typeof(S2CGameMakeMagicHarm));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_OBJ_BUFF_CHANGES, typeof(S2CGameObjBuffChange));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_DEL_ITEM, typeof(S2CGameDelItem));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_OBJ_STATE_CHANGES, typeof(S2CGameObjStateChange));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_OBJ_CHANGE_POS, typeof(S2CGameObjChangePos));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_SYN_POWER_ADDED, typeof(S2CGameSynPowerAdd));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_BORNTIME_SYN, typeof(S2CGameBorntimeShowSyn));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_SYN_MONST_JUMP, typeof(S2CGameSynMonstJump));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_COUNTDOWN_CHANGE, typeof(S2CGameCountDownChange));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_POWER_ADDTIME_CHANGE, typeof(S2CGamePowerAddTimeChange));
        _battleProtocolTypeMap.Add(MsgCmdDef.MSGID_S2C_GAME_FACIAL_CHAT, typeof(S2CGameUserFacialChat));//表情
        ActionProtocolManage = new TActionListManage("BattleProtocolAction");
        // Initialize is called again by Clear to reset the list.
        ActionProtocolManage.Initialize();
    }

    /// <summary>
    /// 获取某某协议的类型
    /// </summary>
    public Type GetProtocolType(MsgCmdDef msg)
    {
        // Ids not registered above return null instead of throwing.
        if (_battleProtocolTypeMap.ContainsKey(msg))
        {
            return _battleProtocolTypeMap[msg];
        }
        return null;
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public void UpdateAction()
    {
        // Queued packets are only processed while this is called, so packets added without it stay
        // queued.
        ActionProtocolManage.Update();
    }


    public void Clear()
    {
        // Reinitializing drops every packet still waiting in the queue.
        ActionProtocolManage.Initialize();
    }

    /// <summary>
    /// 加入Action
    /// </summary>
    public void AddBattleProtocol(byte[] bytes, int len, int start, bool ifCreate = false)
    {
        // The packet is only queued here and is handled on a later UpdateAction call.
        ActionProtocolManage.AddAction(new ProtocolAction(bytes, len, start));
        // The raw bytes are also written to a file; ifCreate is passed straight to the write call.
        GameTools.WriteFile(bytes, ifCreate, "croods_rec.data");

    }
}
