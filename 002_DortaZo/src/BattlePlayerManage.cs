/*
 * Holds the two sides of a battle and creates their starting towers, units, skills and scene
 * events for PVE and PVP matches. BattlePlayerData stores one side's profile, deck and hero-driven
 * modifiers, and BattlePlayerManage keys those records by PlayerTypeName and records which side is
 * the local player. For PVE, CreatePVEPlayerData builds default tower positions, makes the local
 * player and NPC records from config and game state, then registers towers with BattleManager. For
 * PVP, CreatePVPPlayerData turns the server start message into the same records and forwards its
 * towers, monsters, skills, weather and traps. SetPlayerData has to run before any code that calls
 * GetMyPlayerData, because PVP coordinates are flipped by the local side's IfTransform. The static
 * UnitID counter numbers client-made units and goes back to zero in Clear.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DortaZo;

/// <summary>
/// One side's battle record. Several properties query the hero table on every read, so their values
/// follow HeroID.
/// </summary>
public class BattlePlayerData
{
    public int ID; // 玩家ID, 如果是0则为NPC
    public int Level; // 玩家等级
    public string Name; // 玩家名字
    public int Power; // 法力值
    public int PowerIncTime; // 增加一点法力要多少时间
    public int HeroID;      //英雄
    public int GuildID;     //工会ID
    public string GuildName;//工会名称
    public int GuildIconID;//工会icon
    public List<int> Cards; //卡牌1到4的配表ID
    public PlayerTypeName PlayerType = PlayerTypeName.Player_A; // 阵营A or B

    /// <summary>
    /// Backing value for HasEggCount; it is written only through the property so that changes can
    /// be broadcast.
    /// </summary>
    private int _hasEggCount;
    /// <summary>
    /// Accumulated mark bits. Assigning this field directly skips the OR and the BattleMask refresh
    /// done by the Mask property.
    /// </summary>
    public MarkType _mask;

    /// <summary>
    /// True when the hero row is missing, otherwise true only for a positive table value;
    /// CreatePVETower starts the king tower Runing when true and None when false.
    /// </summary>
    public bool ActiveMainTower
    {
        get
        {
            TD_HeroData mData = TD_HeroDataManage.Instance.GetTD_HeroData(HeroID);
            return mData != null ? mData.ActiveMainTower > 0 : true;
        }
    }

    /// <summary>
    /// The table stores a percentage, so 80 becomes 0.8; a missing hero row gives 1.
    /// CreatePVEPlayerUnit multiplies the cooldown of type 1 units by this.
    /// </summary>
    public float ChangePutTimeRate
    {
        get
        {
            TD_HeroData mData = TD_HeroDataManage.Instance.GetTD_HeroData(HeroID);
            return mData != null ? mData.ChangePutTimeRate * 0.01f : 1;
        }
    }

    /// <summary>
    /// Same percent-to-factor conversion as ChangePutTimeRate: a table value of 150 gives 1.5, and
    /// a missing hero row gives 1.
    /// </summary>
    public float ChangeLivingTimeRate
    {
        get
        {
            TD_HeroData mData = TD_HeroDataManage.Instance.GetTD_HeroData(HeroID);
            return mData != null ? mData.ChangeLivingTimeRate * 0.01f : 1;
        }
    }

    /// <summary>
    /// True for every side except Player_A, None included. Callers pass it as the flip flag to the
    /// MapPositionManager conversions.
    /// </summary>
    public bool IfTransform
    {
        get { return PlayerType != PlayerTypeName.Player_A; }
    }

    /// <summary>
    /// Units on this player's own side face forward; any other side is turned 180 degrees about the
    /// Y axis.
    /// </summary>
    public Vector3 GetAngles(PlayerTypeName unitType)
    {
        if (PlayerType == unitType)
        {
            return Vector3.zero;
        }
        else
        {
            return Vector3.up * 180;
        }
    }

    /// <summary>
    /// Names sides relative to this player: own units map to the Player_A name and all others to
    /// the Player_B name, so the owner is always shown as A.
    /// </summary>
    public string GetUnitTypeName(PlayerTypeName unitType)
    {
        if (PlayerType == unitType)
        {
            return Enum.GetName(typeof(PlayerTypeName), PlayerTypeName.Player_A);
        }
        else
        {
            return Enum.GetName(typeof(PlayerTypeName), PlayerTypeName.Player_B);
        }
    }

    /// <summary>
    /// Any side that differs from this player's counts as an enemy, None included.
    /// </summary>
    public bool IsEnemy(PlayerTypeName unitType)
    {
        bool yesOrNo = true;

        if (PlayerType == unitType)
        {
            yesOrNo = false;
        }

        return yesOrNo;
    }

    public int HasEggCount
    {
        get { return this._hasEggCount; }
        set
        {
            // Only a real change broadcasts Battle_Score_Change with this side and the new count;
            // setting the same value is silent.
            if (value != this._hasEggCount)
            {
                this._hasEggCount = value;
                Summoner.Messenger<PlayerTypeName, int>.Broadcast(GameTools.ToName(MsgName.Battle_Score_Change), PlayerType, this._hasEggCount);
            }
        }
    }

    public MarkType Mask
    {
        get { return _mask; }
        set
        {
            // Bits are OR-ed in, so this setter can only add marks; assigning 0 leaves the mask as
            // it is.
            _mask |= value;
            // The UI is refreshed only for the local player's record and only when a BattleMask
            // exists. GetMyPlayerData must not return null here, or the PlayerType read throws.
            if (PlayerType == Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().PlayerType
                && null != BattleMask.Instance)
            {
                BattleMask.Instance.SetBattleMask((int)_mask);
            }
        }
    }
}

/// <summary>
/// Singleton store of both battle sides plus the default PVE tower positions.
/// </summary>
public class BattlePlayerManage : Singleton<BattlePlayerManage>
{
    /// <summary>
    /// Set by SetPlayerData and reset to None by Clear.
    /// </summary>
    public PlayerTypeName SelfPlayerType { get; private set; }
    // 当前玩家
    public PlayerTypeName EnemyPlayerType { get; private set; }
    // 对立玩家

    private Dictionary<PlayerTypeName, BattlePlayerData> BattlePlayerDataDictionary; // 所有玩家信息列表

    /// <summary>
    /// Static counter for client-created unit IDs. It is pre-incremented, so after Clear the first
    /// ID is 1; PVP units use server IDs instead.
    /// </summary>
    private static int UnitID = 0;

    private Dictionary<PlayerTypeName, Vector3> KingstowerPositionDictionary; // 国王塔位置, center, up, down
    private Dictionary<PlayerTypeName, List<Vector3>> ArenatowerPositionDictionary; // 竞技场塔位置, left, right

    public BattlePlayerManage()
    {
        KingstowerPositionDictionary = new Dictionary<PlayerTypeName, Vector3>();
        ArenatowerPositionDictionary = new Dictionary<PlayerTypeName, List<Vector3>>();
        BattlePlayerDataDictionary = new Dictionary<PlayerTypeName, BattlePlayerData>();
    }

    /// <summary>
    /// Resets the counter, the local side and the player records. EnemyPlayerType and the tower
    /// position tables keep their old values.
    /// </summary>
    public void Clear()
    {
        GameLog.Log(GameLog.GameLogType.General, "BattlePlayerManage Clear()-----------------");
        UnitID = 0;
        SelfPlayerType = PlayerTypeName.None;
        BattlePlayerDataDictionary.Clear();
    }

    /// <summary>
    /// Replaces all player records. A duplicate PlayerType in the list makes Dictionary.Add throw,
    /// which stops the load partway.
    /// </summary>
    private void SetPlayerData(List<BattlePlayerData> playerDataList)
    {
        BattlePlayerDataDictionary.Clear();
        // Default when no record's ID matches the logged-in PlayerID.
        SelfPlayerType = PlayerTypeName.Player_A;

        foreach (BattlePlayerData playerData in playerDataList)
        {
            BattlePlayerDataDictionary.Add(playerData.PlayerType, playerData);
            if (playerData.ID == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
            {
                SelfPlayerType = playerData.PlayerType;
            }
        }
        // The enemy is the opposite of self: self Player_B gives enemy Player_A, and self Player_A
        // gives enemy Player_B.
        EnemyPlayerType = SelfPlayerType != PlayerTypeName.Player_A ? PlayerTypeName.Player_A : PlayerTypeName.Player_B;

        // Energy comes from the local side's record; if no record exists under SelfPlayerType,
        // mData is null and the next line throws.
        BattlePlayerData mData = GetMyPlayerData();
        SingletonMonoBehaviour<BattleCardDataManager>.Instance.InitEnergyValue(mData.Power, mData.PowerIncTime);
    }

    /// <summary>
    /// Each getter below returns null when the side has no record.
    /// </summary>
    public BattlePlayerData GetMyPlayerData()
    {
        BattlePlayerData playerData = null;
        BattlePlayerDataDictionary.TryGetValue(SelfPlayerType, out playerData);
        return playerData;
    }

    public BattlePlayerData GetEnemyPlayerData()
    {
        BattlePlayerData playerData = null;
        BattlePlayerDataDictionary.TryGetValue(EnemyPlayerType, out playerData);
        return playerData;
    }

    public BattlePlayerData GetPlayerData(PlayerTypeName playerType)
    {
        BattlePlayerData playerData = null;
        BattlePlayerDataDictionary.TryGetValue(playerType, out playerData);
        return playerData;
    }

    public void CacheAllPlayerCards()
    {
        // Preloads character prefabs for every card of every side; each record's Cards must be
        // non-null.
        foreach (KeyValuePair<PlayerTypeName, BattlePlayerData> pair in BattlePlayerDataDictionary)
        {
            List<int> playerCards = pair.Value.Cards;
            int listCount = playerCards.Count;
            for (int i = 0; i < listCount; i++)
            {
                CacheCard(playerCards[i], pair.Key);
            }
        }
    }

    public void RefreshEggCount()
    {
        foreach (KeyValuePair<PlayerTypeName, BattlePlayerData> pair in BattlePlayerDataDictionary)
        {
            // Hands each side's record to BattleManager to update its egg count.
            SingletonMonoBehaviour<BattleManager>.Instance.RefreshEggCount(pair.Value);
        }
    }

    /// <summary>
    /// 为拥有的卡牌建立缓存
    /// </summary>
    /// <param name="cardID"></param>
    private void CacheCard(int cardID, PlayerTypeName playerType)
    {
        // A missing card row or unit row skips the card without logging.
        TD_CardsData tdCardData = TD_CardsDataManage.Instance.GetTD_CardsData(cardID);
        if (tdCardData != null)
        {
            TD_UnitData tdUnitData = TD_UnitDataManage.Instance.GetTD_UnitData(tdCardData.SummonId);
            if (tdUnitData != null)
            {
                // Only unit types 1, 2 and 4 are pre-cached; types 3 and 5 do nothing.
                switch (tdUnitData.Type)
                {
                    case 1:
                    case 2:
                    case 4:
                        // One pooled object is reserved per summon position, so a card that spawns
                        // 3 soldiers caches 3 instances.
                        List<Vector3> soldierPositionList = GameTools.SinCosStr2PointList(tdCardData.SummonPos, tdCardData.SummonRadiu, playerType);
                        TD_ModelData tdModelData2 = TD_ModelDataManage.Instance.GetTD_ModelData(tdUnitData.Model);
                        if (tdModelData2 != null)
                        {
                            // The side name is prefixed to the prefab name, as in "Player_A_" plus
                            // PrefabName, so each side gets a separate pool.
                            string name = Enum.GetName(typeof(PlayerTypeName), playerType) + "_" + tdModelData2.PrefabName;
                            SingletonMonoBehaviour<ObjCache>.Instance.AddObjCache("Prefab/Character/", name, soldierPositionList.Count);
                        }
                        break;
                    case 3:

                        break;
                    case 5:

                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void CreatePVEPlayerData()
    {
        // Positions must exist before CreatePVETower reads them below.
        InitTowerPos();

        // int.Parse throws if the config value is missing or not numeric.
        int powerStart = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Game_Starting_Mana").Value); // 法力值
        int powerIncTime = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Game_Mana_Regen").Value); // 多久加一次魔法值
        List<BattlePlayerData> playerDataList = new List<BattlePlayerData>();

        // In PVE the local player is always Player_A and the NPC always Player_B, so SetPlayerData
        // picks A as self when PlayerID matches.
        playerDataList.Add(new BattlePlayerData()
        {
            ID = SingletonMonoBehaviour<GameMgr>.Instance.PlayerID,
            Level = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I),
            PlayerType = PlayerTypeName.Player_A,
            Name = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.Name_S),
            Power = powerStart,
            HeroID = SingletonMonoBehaviour<GameMgr>.Instance.GetTeamHeroID(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I)),
            Cards = SingletonMonoBehaviour<GameMgr>.Instance.GetTeamTID(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I)),
            PowerIncTime = powerIncTime
        });

        playerDataList.Add(new BattlePlayerData()
        {
            ID = 0,
            Level = SingletonMonoBehaviour<BattleManager>.Instance.PveNpcLevel,
            PlayerType = PlayerTypeName.Player_B,
            Name = SingletonMonoBehaviour<BattleManager>.Instance.PveNpcName,
            Power = powerStart,
            HeroID = SingletonMonoBehaviour<BattleManager>.Instance.PveNpcHeroID,
            Cards = SingletonMonoBehaviour<BattleManager>.Instance.PveNpcCards,
            PowerIncTime = powerIncTime,
            GuildName = SingletonMonoBehaviour<BattleManager>.Instance.PveNpcGuildName,
            GuildIconID = SingletonMonoBehaviour<BattleManager>.Instance.PveNpcGuildIconID,
        });

        // Records must be in place before CreatePVETower, which looks the side up and reads
        // ActiveMainTower.
        SetPlayerData(playerDataList);

        // 读取配表
        TD_LevelData tdLevelData = TD_LevelDataManage.Instance.GetTD_LevelData(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I));
        // The local towers come from the level table, keyed by the player's level and current
        // hero; fewer than two IDs leaves Player_A with no towers.
        if (tdLevelData != null)
        {
            List<int> towerdIDs = tdLevelData.GetHeroTowersID(SingletonMonoBehaviour<GameMgr>.Instance.GetCurrentTeamHero().ID);
            if (towerdIDs.Count > 1)
            {
                CreatePVETower(PlayerTypeName.Player_A, towerdIDs[0], towerdIDs[1]);
            }
        }

        // The NPC's tower IDs come from BattleManager instead of the level table.
        CreatePVETower(PlayerTypeName.Player_B, SingletonMonoBehaviour<BattleManager>.Instance.PVENPCMainTowerID, // 主塔ID
            SingletonMonoBehaviour<BattleManager>.Instance.PVENPCArenaTowerID); // 副塔ID

        // Sends the analytics event with no parameters.
        Summoner.Messenger<string, Dictionary<string, object>>.Broadcast(GameTools.ToName(MsgName.TalkingData_CustomEvent), "PVE_BattleDrawNum", null);
    }


    /// <summary>
    /// Creates one king tower and two arena towers for one side. The HP arguments are total (HP
    /// plus shield), then HP, then shield.
    /// </summary>
    private void CreatePVETower(PlayerTypeName playerType, int mainTowerID, int arenaTowerID)
    {
        // Returns Vector3.zero if InitTowerPos has not filled this side.
        Vector3 kingst_pos = GetKingstowerPosition(playerType);
        TD_UnitData kingstData = TD_UnitDataManage.Instance.GetTD_UnitData(mainTowerID);
        if (kingstData != null)
        {
            BattlePlayerData mData = Singleton<BattlePlayerManage>.Instance.GetPlayerData(playerType);
            if (mData != null)
            {
                // A king tower with HP 3000 and ShieldHP 500 starts with 3500 total, 3000 HP and
                // 500 shield.
                SingletonMonoBehaviour<BattleManager>.Instance.AddInitUnitData(++UnitID, HeroStateMark.KingTower, playerType, mainTowerID,
                    kingst_pos, Vector3.one, Quaternion.identity, kingstData.HP + kingstData.ShieldHP, kingstData.HP,
                    kingstData.ShieldHP, kingstData.Borntime, (!mData.ActiveMainTower) ? UnitState.None : UnitState.Runing);
            }
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.General, "BattlePlayerManage CreatePVETower() heroUData == null mainTowerID=" + mainTowerID);
        }

        TD_UnitData towerData = TD_UnitDataManage.Instance.GetTD_UnitData(arenaTowerID);
        if (towerData != null)
        {
            // List indices 0 and 1 hold the positions built from GetArenatowerPos indices 1 and 2;
            // the marks passed are 1 and 2, and both towers start in Flop.
            for (int i = 0; i < 2; i++)
            {
                Vector3 pos = GetArenatowerPosition(playerType, i);
                SingletonMonoBehaviour<BattleManager>.Instance.AddInitUnitData(++UnitID, i + 1, playerType, arenaTowerID,
                     pos, Vector3.one, Quaternion.identity, towerData.HP + towerData.ShieldHP, towerData.HP,
                     towerData.ShieldHP, towerData.Borntime, UnitState.Flop);
            }
        }
        else
        {
            GameLog.LogError(GameLog.GameLogType.General, "BattlePlayerManage CreatePVETower() unitData == null arenaTowerID=" + arenaTowerID);
        }
    }

    /// <summary>
    /// Builds a PVE unit with a client-made ID and hands it to BattleManager.
    /// </summary>
    public void CreatePVEPlayerUnit(PlayerTypeName playerType, Vector3 cardPos, int unitDataID, Vector3 postion, Vector3 scale,
        Quaternion quaternion, int hp, int maxhp, int maxshield, int borntime, int speed, UnitState uState, bool ifSummon = false)
    {
        UCommonData uData = new UCommonData();
        uData.ID = ++UnitID;
        uData.Mark = 0;
        uData.Player = playerType;
        uData.CardPos = cardPos;
        uData.UnitDataID = unitDataID;
        // borntime is in milliseconds; 2000 ms gives a cooldown of 2 s.
        float cdTime = borntime * 0.001f;
        if (uData.TDUnitData.Type == 1)
        {
            BattlePlayerData mData = Singleton<BattlePlayerManage>.Instance.GetPlayerData(playerType);
            if (mData != null)
            {
                // For type 1 units the hero rate scales the cooldown: 2 s at a rate of 0.8 becomes
                // 1.6 s.
                cdTime *= mData.ChangePutTimeRate;
            }
        }
        uData.Position = postion;
        uData.Scale = scale;
        uData.Angle = quaternion;
        // The starting value is hp plus the shield, while MaxHP and MaxShield are stored apart.
        uData.SetHp(hp + maxshield);
        uData.MaxHP = maxhp;
        uData.MaxShield = maxshield;
        uData.FlopTime = 0;
        uData.CoolDownTime = cdTime;
        // The speed argument is in server units and is converted to map speed.
        uData.MoveSpeed = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerSpeedToMapSpeed(speed);
        uData.IfSummon = ifSummon;
        uData.SetState(uState);

        // Summoned units with a positive Duration show a cooldown indicator at the spawn point,
        // with the duration in seconds.
        if (ifSummon && uData.TDUnitData.Duration > 0)
        {
            SingletonMonoBehaviour<BattleManager>.Instance.ShowUICoolDown(uData.TDUnitData.Duration * 0.001f, postion);
        }

        SingletonMonoBehaviour<BattleManager>.Instance.AddUnit(uData);
    }

    public void CreatePEVSpells(int unitID, int skillid, PlayerTypeName playerType, Vector3 spellsPos)
    {
        // The unitID parameter becomes the table ID; the object's own ID comes from the UnitID
        // counter.
        UCommonData uData = new UCommonData();
        uData.ID = ++UnitID;
        uData.Player = playerType;
        uData.CardPos = spellsPos;
        uData.UnitDataID = unitID;
        uData.Position = spellsPos;
        uData.Scale = Vector3.one;
        uData.Angle = Quaternion.identity;
        uData.MoveSpeed = 0;
        uData.IfSummon = false;
        uData.SkillID = skillid;
        uData.SetState(UnitState.Active);

        SingletonMonoBehaviour<BattleManager>.Instance.CreateSkill(uData);
    }

    /// <summary>
    /// 实例化对战双方数据
    /// </summary>
    public void CreatePVPPlayerData(S2CGameStartData data)
    {
        // Turns the server start message into player records, then registers the initial towers,
        // monsters, skills, weather and traps.
        List<BattlePlayerData> playerDataList = new List<BattlePlayerData>();
        IList<GameChaData> chardatas = data.chars;
        // The server's numeric type is cast straight to BattleEndType.
        Singleton<BattleEndMgr>.Instance.BattleEndType = (BattleEndType)data.type;
        foreach (GameChaData item in chardatas)
        {
            BattlePlayerData gameCharaData = new BattlePlayerData();
            gameCharaData.ID = item.userid;
            gameCharaData.Level = item.lv;
            gameCharaData.PlayerType = (PlayerTypeName)item.side;
            gameCharaData.Name = item.name;
            gameCharaData.Power = item.power;
            gameCharaData.HeroID = item.heroid;
            gameCharaData.GuildID = item.guildid;
            gameCharaData.GuildName = item.guildname;
            gameCharaData.GuildIconID = item.guildicon;
            // The card IDs are copied into a new list.
            gameCharaData.Cards = new List<int>(item.cards.ToArray());
            for (int index = 0; index < item.cards.Count; ++index)
            {
                GameLog.Log(GameLog.GameLogType.General, "BattlePlayerManage CreatePlayerData() ID=" + gameCharaData.ID + " cardid[" + index + "]=" + item.cards[index]);
            }

            // 动态增加法力时间
            gameCharaData.PowerIncTime = data.powerinctime;

            playerDataList.Add(gameCharaData);

            GameLog.Log(GameLog.GameLogType.General, "BattlePlayerManage CreatePlayerData() ID=" + gameCharaData.ID + " Level=" + gameCharaData.Level + " PlayerType=" + gameCharaData.PlayerType +
                " Name=" + gameCharaData.Name + " Power=" + gameCharaData.Power + " HeroID=" + gameCharaData.HeroID);
        }
        // Must come before the loops below, since they call GetMyPlayerData().IfTransform to flip
        // server coordinates.
        SetPlayerData(playerDataList);

        // talkingdata 算pvp房间匹配到了
        if (Singleton<BattlePlayerManage>.Instance.SelfPlayerType == PlayerTypeName.Player_A)
        {
            Summoner.Messenger<string, Dictionary<string, object>>.Broadcast(GameTools.ToName(MsgName.TalkingData_CustomEvent), "PVP_BattleNum", null);
        }


        IList<GameTowerData> gameTowerdatas = data.towers;
        foreach (GameTowerData towerData in gameTowerdatas)
        {
            // The tower mark comes from the server mask and the local flip flag; towers start
            // UnActive.
            SingletonMonoBehaviour<BattleManager>.Instance.AddInitUnitData(towerData.id, SingletonMonoBehaviour<MapPositionManager>.Instance.GetTowerDirection(GetMyPlayerData().IfTransform, towerData.mask),
                (PlayerTypeName)towerData.side, towerData.tbid, SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(towerData.x, towerData.y, GetMyPlayerData().IfTransform),
                Vector3.one, Quaternion.identity, towerData.hp, towerData.maxhp, towerData.maxshield, towerData.borntime, UnitState.UnActive);
            GameLog.Log(GameLog.GameLogType.General, "BattlePlayerManage CreatePlayerData() ID=" + towerData.id + " mask=" + towerData.mask + " side=" + towerData.side);
        }

        IList<GameMonstData> gameMonstdatas = data.monsts;
        foreach (GameMonstData monstData in gameMonstdatas)
        {
            // Monsters get mark 0 and start in state None.
            SingletonMonoBehaviour<BattleManager>.Instance.AddInitUnitData(monstData.id, 0, (PlayerTypeName)monstData.side,
                monstData.tbid, SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(monstData.x, monstData.y, GetMyPlayerData().IfTransform),
                Vector3.one, Quaternion.identity, monstData.hp, monstData.maxhp, monstData.maxshield, monstData.borntime, UnitState.None);
        }

        IList<GameMagicSkillData> gameSkilldata = data.magic;
        foreach (GameMagicSkillData skillData in gameSkilldata)
        {
            GameLog.Log(GameLog.GameLogType.General, "BattlePlayerManage CreatePlayerData() skillList ID=" + skillData.id + " isfly=" +
                skillData.isfly + " side=" + skillData.side + " skillid=" + skillData.skillid + " speed=" + skillData.speed + " x=" + skillData.tox +
                " y=" + skillData.toy);
            // Skill targets and speeds are converted from server units like unit positions.
            SingletonMonoBehaviour<BattleManager>.Instance.AddInitSkillData(skillData.id, (PlayerTypeName)skillData.side,
                SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(skillData.tox, skillData.toy, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform),
                skillData.skillid, SingletonMonoBehaviour<MapPositionManager>.Instance.ServerSpeedToMapSpeed(skillData.speed));
        }

        // 新增初始化state代理affect
        foreach (GameWeatherData weather in data.weathers)
        {
            GameLog.Log(GameLog.GameLogType.General, "BattleProtocolAPI CreatePlayerData() weathers MSGID_S2C_GAME_ADD_ITEM weathers id=" + weather.id +
                " tbid=" + weather.tbid + " T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
            // lasttime is in milliseconds; AddEvents converts it to seconds.
            Singleton<EventsDataManage>.Instance.AddEvents(weather.id, weather.tbid, weather.lasttime);
        }
        foreach (GameTrapData trap in data.traps)
        {
            GameLog.Log(GameLog.GameLogType.General, "BattleProtocolAPI GameAddItem() towers MSGID_S2C_GAME_ADD_ITEM traps id=" + trap.id + " tbid=" + trap.tbid +
                " T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
            Singleton<EventsDataManage>.Instance.AddEvents(trap.id, trap.tbid, trap.lasttime);

            // A trap is both a timed event and, when its event row exists, a neutral unit built
            // from FightObjId with zero HP in the Idle state.
            TD_EventsData mData = TD_EventsDataManage.Instance.GetTD_EventsData(trap.tbid);
            if (mData != null)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.AddInitUnitData(trap.id, 0, PlayerTypeName.None,
                    mData.FightObjId, SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(trap.x, trap.y,
                    GetMyPlayerData().IfTransform), Vector3.one, Quaternion.identity, 0, 0, 0, 0, UnitState.Idle);
            }
        }
    }

    public void CreatePVPPlayerUnit(GameMonstData item)
    {
        // Takes the server's unit ID and starts the unit in Flop with zero speed.
        UCommonData uData = new UCommonData();
        uData.ID = item.id;
        uData.Mark = 0;
        uData.Player = (PlayerTypeName)item.side;
        uData.UnitDataID = item.tbid;
        uData.Position = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(item.x, item.y, GetMyPlayerData().IfTransform);
        uData.Scale = Vector3.one;
        uData.Angle = Quaternion.identity;
        uData.SetHp(item.hp);
        uData.MaxHP = item.maxhp;
        uData.MaxShield = item.maxshield;
        uData.FlopTime = 0;
        // borntime milliseconds to seconds, e.g. 1500 becomes 1.5.
        uData.CoolDownTime = item.borntime * 0.001f;
        uData.MoveSpeed = 0;
        uData.IfSummon = false;
        uData.SetState(UnitState.Flop);

        SingletonMonoBehaviour<BattleManager>.Instance.AddUnit(uData);
    }

    public void CreatePVPTowerUnit(GameTowerData item)
    {
        UCommonData uData = new UCommonData();
        uData.ID = item.id;
        // The same mask-to-direction conversion as the initial towers in CreatePVPPlayerData.
        uData.Mark = SingletonMonoBehaviour<MapPositionManager>.Instance.GetTowerDirection(GetMyPlayerData().IfTransform, item.mask);
        uData.Player = (PlayerTypeName)item.side;
        uData.UnitDataID = item.tbid;
        uData.Position = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(item.x, item.y, GetMyPlayerData().IfTransform);
        uData.Scale = Vector3.one;
        uData.Angle = Quaternion.identity;
        uData.SetHp(item.hp);
        uData.MaxHP = item.maxhp;
        uData.MaxShield = item.maxshield;
        uData.FlopTime = 0;
        uData.CoolDownTime = item.borntime * 0.001f;
        uData.MoveSpeed = 0;
        uData.IfSummon = false;
        uData.SetState(UnitState.Flop);

        SingletonMonoBehaviour<BattleManager>.Instance.AddUnit(uData);
    }

    public void CreatePVPSkill(GameMagicSkillData item)
    {
        // Creates a spell at its server target. UnitDataID and SkillID come from the message, and
        // speed is converted to map units.
        UCommonData uData = new UCommonData();
        uData.ID = item.id;
        uData.Player = (PlayerTypeName)item.side;
        uData.UnitDataID = item.tbid;
        uData.Position = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(item.tox, item.toy, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform);
        uData.Scale = Vector3.one;
        uData.Angle = Quaternion.identity;
        uData.MoveSpeed = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerSpeedToMapSpeed(item.speed);
        uData.IfSummon = false;
        uData.SkillID = item.skillid;
        uData.SetState(UnitState.Active);

        SingletonMonoBehaviour<BattleManager>.Instance.CreateSkill(uData);
    }

    public void CreatePVPTrap(GameTrapData item)
    {
        // A trap with no event row is dropped silently.
        TD_EventsData tdData = TD_EventsDataManage.Instance.GetTD_EventsData(item.tbid);
        if (tdData != null)
        {
            UCommonData uData = new UCommonData();
            uData.ID = item.id;
            uData.Mark = 0;
            // Traps belong to no side.
            uData.Player = PlayerTypeName.None;
            uData.UnitDataID = tdData.FightObjId;
            uData.Position = SingletonMonoBehaviour<MapPositionManager>.Instance.ServerPosToWordPos(item.x, item.y, GetMyPlayerData().IfTransform);
            uData.Scale = Vector3.one;
            uData.Angle = Quaternion.identity;
            uData.SetHp(0);
            uData.MaxHP = 0;
            uData.MaxShield = 0;
            uData.FlopTime = 0;
            uData.CoolDownTime = 0;
            uData.MoveSpeed = 0;
            uData.IfSummon = false;
            uData.SetState(UnitState.Idle);

            SingletonMonoBehaviour<BattleManager>.Instance.AddUnit(uData);
        }
    }

    #region 塔的默认坐标

    private void InitTowerPos()
    {
        // Clearing first avoids duplicate-key exceptions from Add when this runs again for a new
        // match.
        ClearTowerPosition();
        foreach (PlayerTypeName playerType in Enum.GetValues(typeof(PlayerTypeName)))
        {
            // Every enum value except None gets positions.
            if (playerType != PlayerTypeName.None)
            {
                KingstowerPositionDictionary.Add(playerType, GetKingstowerPos(playerType));
                List<Vector3> posList = new List<Vector3>();
                posList.Add(GetArenatowerPos(playerType, 1));
                posList.Add(GetArenatowerPos(playerType, 2));
                ArenatowerPositionDictionary.Add(playerType, posList);
            }
        }
    }

    /// <summary>
    /// x is 9 grid cells. z starts 3 cells in from one edge and moves to 3 cells from the far edge
    /// for the next side. With a height of 32 cells, enum value 1 gives z = 3 and value 2 gives z =
    /// 29, both times ClientMapGridSize.
    /// </summary>
    private Vector3 GetKingstowerPos(PlayerTypeName playerType)
    {
        float gridLen = AppConst.ClientMapGridSize;
        float edge = 2 * 1.5f;
        float xPos = 9;
        float zPos = ((int)playerType - 1) * (AppConst.MapHeightNum - edge * 2) + edge;
        xPos *= gridLen;
        zPos *= gridLen;
        return new Vector3(xPos, 0, zPos);
    }

    private Vector3 GetArenatowerPos(PlayerTypeName playerType, int index)
    {
        float gridLen = AppConst.ClientMapGridSize;
        float edge = 3.5f;
        // Index 1 sits 3.5 cells from the left, and index 2 sits 3.5 cells from the right; with a
        // width of 18 that is 3.5 and 14.5. z uses a 6.5-cell margin in the same way as the king
        // tower.
        float xPos = (index - 1) * (AppConst.MapWidthNum - edge * 2) + edge;
        float zPos = ((int)playerType - 1) * (AppConst.MapHeightNum - 6.5f * 2) + 6.5f;
        xPos *= gridLen;
        zPos *= gridLen;
        return new Vector3(xPos, 0, zPos);
    }

    private void ClearTowerPosition()
    {
        KingstowerPositionDictionary.Clear();
        ArenatowerPositionDictionary.Clear();
    }

    /// <summary>
    /// Gives Vector3.zero for a side that InitTowerPos has not filled.
    /// </summary>
    public Vector3 GetKingstowerPosition(PlayerTypeName player)
    {
        Vector3 kingstowerPos = Vector3.zero;
        if (KingstowerPositionDictionary.ContainsKey(player))
        {
            kingstowerPos = KingstowerPositionDictionary[player];
        }
        return kingstowerPos;
    }

    /// <summary>
    /// This index is 0-based, unlike the 1-based index of GetArenatowerPos; an unknown side or an
    /// out-of-range index gives Vector3.zero.
    /// </summary>
    public Vector3 GetArenatowerPosition(PlayerTypeName player, int index)
    {
        Vector3 arenatowerPos = Vector3.zero;

        if (ArenatowerPositionDictionary.ContainsKey(player))
        {
            List<Vector3> posList = ArenatowerPositionDictionary[player];
            if (index >= 0 && index < posList.Count)
            {
                arenatowerPos = posList[index];
            }
        }

        return arenatowerPos;
    }
    #endregion
}
