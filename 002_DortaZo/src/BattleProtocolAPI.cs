/*
 * Receives decoded server battle messages and applies each one to the local battle: units,
 * projectiles, damage, buffs, card energy, timers, chat and the final result. Each public method
 * is tagged with one server message id and takes the message as an object, which it casts to the
 * structure that id carries; a wrong structure makes the cast throw InvalidCastException. Units
 * are looked up by server id in the AI or data managers, and a message for an id with no local
 * unit is skipped. Server coordinates are turned into world positions using the local player's
 * IfTransform flag.
 */
using System.Collections.Generic;
using TAction;
using DortaZo;
using UnityEngine;

public class BattleProtocolAPI
{
	/// <summary>
    /// 游戏结束
    /// </summary>
	/// <param name="objData">结构必须是S2CGameFinish</param>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_FINISH)]
    public void GameEnd(object objData)
    {
        S2CGameFinish data = (S2CGameFinish)objData;
        // The draw counter event is sent only by the client whose own side is Player_A, so a draw
        // raises it once and not from both players.
        if (data.win == (int)BattlePK.WinType.DRAW && Singleton<BattlePlayerManage>.Instance.SelfPlayerType == PlayerTypeName.Player_A){
			Summoner.Messenger<string, Dictionary<string,object>>.Broadcast(GameTools.ToName(MsgName.TalkingData_CustomEvent), "PVP_BattleDrawNum", null);
        }

        Battle.Instance.PlayBattleEndAnimator();
        GameLog.Log(GameLog.GameLogType.Protocol, "ProtocolAPI GameEnd() ========================================== MSGID_S2C_GAME_FINISH win=" + data.win 
                        + " mystar="+ data.getstar + " loststar="+data.losestar+ " score=" + data.score + "chestID = "+data.chestid);

        SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType = GameTimePartType.GAME_TIMEPART_GAMEOVER;

        GameLog.Log(GameLog.GameLogType.Protocol, "ProtocolAPI GameEnd() heroid= " + data.heroid + " herolv= " + data.herolv + " heroexp= " + data.heroexp + "arenaLevel="+data.arenaLevel);

        //升级给英雄额外奖励
        ChangeItem extraHeroLevelUpgradeReward = null;
        if (data.heroid>0){
            // The old level must be read before SetHaveHero below stores the new level; read
            // afterwards, it would equal herolv and no level-up reward would be found.
            int heroLevelPrev = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(data.heroid).QueryInt(GameTools.ToName(DisplayType.Level_I));//获取英雄之前等级
            SingletonMonoBehaviour<GameMgr>.Instance.SetHaveHero(data.heroid, data.herolv, data.heroexp); //send to gameMgr
            if (heroLevelPrev < data.herolv)//升级给予奖励
            {
                // The reward row is looked up by the new level. If no row exists, the method
                // returns here, and the arena, item, result screen and end-state steps below do
                // not run.
                TD_HeroLevelData tdHeroLevelData = TD_HeroLevelDataManage.Instance.GetTD_HeroLevelData(data.herolv);
                if (tdHeroLevelData == null)
                {
                    GameLog.LogError(GameLog.GameLogType.Battle, "[Error]BattleProtocolAPI::GameEnd. tdHeroLevelData is not exist!");
                    return;
                }
                // Only the first entry of the hero's level-up reward list is kept for the result
                // screen.
                extraHeroLevelUpgradeReward = tdHeroLevelData.GetHeroLevelUpRewards(data.heroid)[0];
            }
        }
        //竞技场排名改变
        if (data.arenaLevel > SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.MaxArena_I)){
            // The stored maximum is raised only when the new arena level is higher, and the arena
            // board is then queued to open in the lobby.
            SingletonMonoBehaviour<GameMgr>.Instance.GameDataChange(DataType.MaxArena_I,data.arenaLevel);
            SingletonMonoBehaviour<GameUIShowManager>.Instance.AddUIShowAction(GameUIShowData.GetData(delegate (){
                Singleton<ArenaBoardMgr>.Instance.Open(data.arenaLevel);
            },GameState.Lobby,ShowPriorityType.ArenaShowBoard,0.5f,null));
        }
        //设置游戏胜利和获取的礼物
        
        for (int i = 0, len = data.giveitems.Count; i < len; i++){
            ChangeItem item = data.giveitems[i];
            // Fixed rewards are added to player data but are not passed to the result screen.
            SingletonMonoBehaviour<GameMgr>.Instance.AddGameData(item);
        }

        // After the loop this holds the last random reward, or null if the list is empty. With
        // three random items, all three are added but only the third is shown by SetInfo.
        ChangeItem rewardChange = null;
        for (int i = 0, len = data.randomGiveItems.Count; i < len; i++)
        {
            rewardChange = data.randomGiveItems[i];
            SingletonMonoBehaviour<GameMgr>.Instance.AddGameData(rewardChange);
        }
        
        // The result screen is filled before the battle state moves to End, so it already has its
        // data when the end state starts.
        Singleton<BattleEndMgr>.Instance.SetInfo(Singleton<BattlePlayerManage>.Instance.GetMyPlayerData(),Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData(), data.win, data.getstar, data.losestar, data.score, data.chestid, rewardChange, extraHeroLevelUpgradeReward);
        SingletonMonoBehaviour<BattleManager>.Instance.SetState(BattleState.End);
    }

	/// <summary>
	/// 游戏增加道具
	/// </summary>
	/// <param name="objData">结构必须是S2CGameCreateNewItem</param>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_ADD_ITEM)]
	public void GameAddItem(object objData)
	{
		// Monsters, towers, skills, weathers and traps may all arrive in one message and are
		// created in this order.
		S2CGameCreateNewItem data = (S2CGameCreateNewItem)objData;
		foreach (GameMonstData monst in data.monsts) {
			// 使用过牌后 获得新卡牌
			Singleton<BattlePlayerManage>.Instance.CreatePVPPlayerUnit(monst);
		}
		foreach (GameTowerData tower in data.towers) {
			Singleton<BattlePlayerManage>.Instance.CreatePVPTowerUnit(tower);
		}
		foreach (GameMagicSkillData magic in data.magics) {
			Singleton<BattlePlayerManage>.Instance.CreatePVPSkill(magic);
		}
		foreach (GameWeatherData weather in data.weathers)
		{
			// Weathers are only registered as timed events and get no battle unit.
			Singleton<EventsDataManage>.Instance.AddEvents(weather.id, weather.tbid, weather.lasttime);
		}
		foreach (GameTrapData trap in data.traps) {
			// Traps are registered as events and also created as units, so a trap needs both
			// steps.
			Singleton<EventsDataManage>.Instance.AddEvents(trap.id, trap.tbid, trap.lasttime);
            Singleton<BattlePlayerManage>.Instance.CreatePVPTrap(trap);
		}
	}

	/// <summary>
	/// 游戏使用道具的结果
	/// </summary>
	/// <param name="objData">结构必须是S2CGameUseItemResult</param>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_PUT_RES)]
	public void GameAddItemRes(object objData)
	{
		// Only replies for the local player's own side are applied; replies for the other side are
		// ignored.
		S2CGameUseItemResult data = (S2CGameUseItemResult)objData;
        
		// 对自己卡牌的回复
		if ((int)Singleton<BattlePlayerManage>.Instance.SelfPlayerType == data.side)
		{
			// A non-zero result counts as success for the dropped card, which is matched by its
			// client index.
			SingletonMonoBehaviour<BattleCardDataManager>.Instance.DropCardResult(data.itemid, data.result != 0, data.cliidx);
			SingletonMonoBehaviour<BattleCardDataManager>.Instance.RefreshEnergyValue(data.curpower);
		}
	}

	/// <summary>
	/// 收到同步移动消息
	/// </summary>
	/// <param name="objData">结构必须是S2CGameSyncMove</param>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_MOVE)]
	public void ItemSynMove(object objData)
	{
		// Each entry retargets one unit and appends a waypoint to its path, keeping any waypoints
		// already queued.
		S2CGameSyncMove data = (S2CGameSyncMove)objData;
		foreach (SyncObjPos item in data.moveobj) {
			UBaseAI ai = Singleton<UAIManage>.Instance.GetUAI(item.id);
			if (ai != null) {
				ai.Data.TargetID = item.tarid;
				ai.Data.MoveSpeed = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerSpeedToMapSpeed(item.speed);
    			Vector3 targetPostion = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(item.tox, item.toy, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform);
				ai.Data.AddNewTargetPostion(targetPostion);
				// Run is set only when the unit is not charging, jumping or already running, so a
				// move message does not cut a jump short or restart a running unit.
				if (!ai.Data.Charge && ai.Data.State != UnitState.StartJump && ai.Data.State != UnitState.EndJump && ai.Data.State != UnitState.Run) {
					ai.SetAIState(UnitState.Run);
				}
			}
		}
	}

	/// <summary>
	/// 收到同步单位当前进度
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_POS)]
	public void ItemSynPos(object objData) {
		// Works on unit data, not the AI, so neither the AI state nor the unit's target changes
		// here.
		S2CGameSyncPos data = (S2CGameSyncPos)objData;
		UBaseData ubd = Singleton<UDataManage>.Instance.GetUData(data.id);
		if (ubd != null) {
			Vector3 targetPostion = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(data.tox, data.toy, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform);
			ubd.MoveSpeed = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerSpeedToMapSpeed(data.speed);
			// Stop value 0 puts the position at the front of the path so it is taken next; 1 adds
			// it at the end. For any other value only the speed changes.
			if (data.stop == 0) {
				// 开始移动
				ubd.InsertTargetPostion(0, targetPostion);
			}else if (data.stop == 1) {
				ubd.AddNewTargetPostion(targetPostion);
			}
		}
	}

	/// <summary>
	/// 收到开始攻击消息
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SKILL_START)]
	public void ItemStartAttack(object objData) {
		// Entries with no skill data, or whose skill is not an attack action, are skipped without
		// a log.
		S2CGameSkillStart data = (S2CGameSkillStart)objData;
		foreach (GameSkillUseStartData item in data.skills) {
			TD_SkillData tdata = TD_SkillDataManage.Instance.GetTD_SkillData(item.skillid);
			if (tdata != null) {
				if(tdata.IsAtkAction) {
					UBaseAI uai = Singleton<UAIManage>.Instance.GetUAI(item.atkid);
					if (uai != null) {
						uai.Data.TargetID = item.tarid;
						uai.Data.SkillID=item.skillid;
						uai.SetAIState(UnitState.Attack);
						// The start sound plays only when the attacking unit exists locally.
						SingletonMonoBehaviour<BattleManager>.Instance.PlaySound(tdata.SkillSoundID, UnitSoundTypeName.SkillStart, false);
					}
				}
			}
		}
	}

	/// <summary>
	/// 收到发射子弹消息
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SKILL_FLY)]
	public void ItemProjectile(object objData) {
		// A projectile is created only when the skill data, the attacker and the target all exist
		// locally; only missing skill data is logged.
		S2CGameSkillFly data = (S2CGameSkillFly)objData;
		foreach (GameSkillflyData item in data.flyskills) {
			TD_SkillData tdata = TD_SkillDataManage.Instance.GetTD_SkillData(item.skillid);
			if (tdata != null) {
				UBaseData uatk = Singleton<UDataManage>.Instance.GetUData(item.atkid);
				UBaseData utar = Singleton<UDataManage>.Instance.GetUData(item.tarid);
				if (uatk != null && utar != null) {
					Singleton<ProjectileAIManage>.Instance.CreateProjectile(tdata.BornEffect,uatk, null, utar, item.skillid);
				}
			}else {
				GameLog.LogError(GameLog.GameLogType.Protocol, "BattleProtocolAPI ItemProjectile() no skillData id=" + item.skillid);
			}
		}
	}

	/// <summary>
	/// 收到目标单位受击消息
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_MAKE_HARM)]
	public void ItemBeHit(object objData) {
		S2CGameMakeHarm data = (S2CGameMakeHarm)objData;
		foreach (GameObjData item in data.targets)
		{
			// Each target gets the hp value from its entry together with the message's shared
			// skill id.
			UBaseAI targetAI = Singleton<UAIManage>.Instance.GetUAI(item.id);
			if (targetAI != null)
			{
              
				targetAI.BeAttack(item.hp, data.skillid);
              
			}
		}
	}

	/// <summary>
	/// 反伤
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_FIGHTBACK_HARM)]
	public void BackHurt(object objData) {
		// Reflected damage passes skill id 0 and sets the third flag of BeAttack.
		S2CGameFightBackHarm data = (S2CGameFightBackHarm)objData;
		UBaseAI targetAI = Singleton<UAIManage>.Instance.GetUAI(data.tarid);
		if (targetAI!=null) {
			targetAI.BeAttack(data.hp, 0, true);
		}
	}

	/// <summary>
	/// 释放魔法技能，收到目标单位受击消息
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_MAGIC_HARM)]
	public void MagicHurt(object objData)
	{
		// The hit effect plays at the magic centre even when no target unit exists locally.
		S2CGameMakeMagicHarm data = (S2CGameMakeMagicHarm)objData;
		TD_SkillData tdSkillData = TD_SkillDataManage.Instance.GetTD_SkillData(data.skillid);
		if (tdSkillData != null) {
			Vector3 targetPosition = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(data.cenx, data.ceny, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform);
		SingletonMonoBehaviour<BattleManager>.Instance.PlayEffect(tdSkillData.MagicHitEffect, targetPosition, Quaternion.identity, Vector3.one, LayerMask.NameToLayer("Default"), string.Empty);
		}
		// Targets are still hit when the skill data is missing; only the effect is skipped.
		foreach (GameObjData item in data.targets)
		{
			UBaseAI targetAI = Singleton<UAIManage>.Instance.GetUAI(item.id);
			if (targetAI != null)
			{
				targetAI.BeAttack(item.hp, data.skillid);
			}
		}
	}

	/// <summary>
	/// 收到BUFF发生变化
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_OBJ_BUFF_CHANGES)]
	public void BuffChanges(object objData) {
		// Both the buff and the movement flag are applied per unit; canmove 1 enables the unit and
		// any other value disables it.
		S2CGameObjBuffChange data = (S2CGameObjBuffChange)objData;
		foreach (SynObjBuffData item in data.buffobj) {
			UBaseAI ai=Singleton<UAIManage>.Instance.GetUAI(item.id);
			if (ai != null) {
				ai.SetBuff(item.buffid);
				ai.SetEnable(item.canmove == 1);
			}
		}
	}

	/// <summary>
	/// 收到删除道具的消息
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_DEL_ITEM)]
	public void ItemDel(object objData) {
		// The id and type lists are read in parallel by index, so types needs at least as many
		// entries as ids.
		S2CGameDelItem data = (S2CGameDelItem)objData;
		List<int> ids = data.id;
		List<int> types = data.type;
		for (int i = 0, len = ids.Count; i < len; i++) {
			int id = ids[i];
			int type = types[i];
			// Only types 4 and 5 are removed from the event list; other types, and unknown ones,
			// skip this step.
			switch (type) {
				case 1:// 怪物
				case 2:// 箭塔
				case 3:// 魔法技能
					break;
				case 4:// 触发器
				case 5:// 天气
					Singleton<EventsDataManage>.Instance.DelEvents(id);
					break;
			}
			// For every type, the unit with that id is killed if one exists locally.
			UBaseAI ai = Singleton<UAIManage>.Instance.GetUAI(id);
			if (ai != null) {
				ai.Die();
			}
		}
	}

	/// <summary>
	/// 收到active改变
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_OBJ_STATE_CHANGES)]
	public void ActiveChanges(object objData) {
		S2CGameObjStateChange data = (S2CGameObjStateChange)objData;
		UBaseAI ai = Singleton<UAIManage>.Instance.GetUAI(data.id);
		if (ai != null) {
			// State 0 always deactivates; state 1 activates only if the unit is not already
			// Active, so it is not re-entered; other values change nothing.
			if (data.state == 0) {
				// unActive
				ai.SetAIState(UnitState.UnActive);
			}else if (data.state == 1) {
				// Active
				if (ai.Data.State != UnitState.Active) {
					ai.SetAIState(UnitState.Active);
				}
			}
		}
	}

	/// <summary>
	/// 改变位置
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_OBJ_CHANGE_POS)]
	public void ChangePos(object objData) {
		S2CGameObjChangePos data = (S2CGameObjChangePos)objData;
		foreach (SyncObjPos item in data.monsts) {
			UBaseAI ai=Singleton<UAIManage>.Instance.GetUAI(item.id);
			if (ai != null) {
				ai.Data.MoveSpeed = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerSpeedToMapSpeed(item.speed);
				Vector3 targetPostion = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(item.tox, item.toy, 
				Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform);
				// Queued waypoints are cleared and the position is set directly, so the unit jumps
				// to the new spot and does not walk there.
				ai.Data.ClearTargetPostion();
				ai.Data.Position = targetPostion;
				ai.SetAIState(UnitState.MoveTo);
			}
		}
	}

	/// <summary>
	/// 同步魔法能量
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_POWER_ADDED)]
	public void PowerAdd(object objData) {
		// The effect is shown only when the unit, its skill data and a non-empty effect name all
		// exist; the energy is added in every case.
		S2CGameSynPowerAdd data=(S2CGameSynPowerAdd)objData;
		UBaseAI ai = Singleton<UAIManage>.Instance.GetUAI(data.id);
		if (ai != null) {
			TD_SkillData tdata = TD_SkillDataManage.Instance.GetTD_SkillData(data.skillid);
			if (tdata != null) {
				if (!string.IsNullOrEmpty(tdata.MagicHitEffect)) {
					ai.ShowEffect(tdata.MagicHitEffect);
				}
			}
		}
		SingletonMonoBehaviour<BattleCardDataManager>.Instance.AddEnergyValue(data.addpower);
	}

	/// <summary>
	/// 召唤CD时间
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_BORNTIME_SYN)]
	public void ShowUICoolDown(object objData) {
		S2CGameBorntimeShowSyn data = (S2CGameBorntimeShowSyn)objData;
      	// The server time is scaled by 0.001 before display, so 1500 becomes 1.5.
      	SingletonMonoBehaviour<BattleManager>.Instance.ShowUICoolDown(data.borntime*0.001f, SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(data.x, data.y, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform));
	}

	/// <summary>
	/// 怪物同属跳跃信息
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_SYN_MONST_JUMP)]
	public void ItemJump(object objData) {
		S2CGameSynMonstJump data = (S2CGameSynMonstJump)objData;
        
        UBaseAI ai = Singleton<UAIManage>.Instance.GetUAI(data.id);
        if (ai != null) {
			// State 1 starts a jump; every other value ends it.
			if (data.state == 1) {
				ai.SetAIState(UnitState.StartJump);
			}else {
				ai.SetAIState(UnitState.EndJump);
			}
		}
	}

	/// <summary>
	/// 战斗时间段的调整
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_COUNTDOWN_CHANGE)]
	public void SyncTime(object objData) {
		S2CGameCountDownChange data = (S2CGameCountDownChange)objData;

		// The raw type number is cast straight to GameTimePartType, so the server must send values
		// defined in that enum.
		SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaTypeChange(data.countdown,(GameTimePartType)data.type);
	}

    /// <summary>
    /// 回复能量增加剩余时间
    /// </summary>
    [APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_POWER_ADDTIME_CHANGE)]
    public void S2CGamePowerAddTimeChange(object objData)
    {
        S2CGamePowerAddTimeChange data = (S2CGamePowerAddTimeChange)objData;
        // Only forwards the new power increase time to the card data manager.
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.RefreshPowerIncTime(data.powerinctime);
    }
    
	/// <summary>
	/// 战斗时对方发的表情
	/// </summary>
	[APIMethod(FunctionName = MsgCmdDef.MSGID_S2C_GAME_FACIAL_CHAT)]
    public void GetChat(object objData)
    {
        S2CGameUserFacialChat data = (S2CGameUserFacialChat)objData;
        GameLog.Log(GameLog.GameLogType.Protocol, "GetChat() id=" + data.id + " oooooooooooooooooooooooooooooo");

        // true marks the face as coming from the other player.
        Singleton<BattleChatFaceMgr>.Instance.ShowChat(true, data.id);//默认是对方
    }
}
