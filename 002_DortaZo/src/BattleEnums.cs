/// <summary>
/// 单位表类型（TD_UnitData.Type）：1 建筑，2 兵，3 脚垫（无模型的法术，用"Spells"预制），4 魔法结合，5 常驻
/// </summary>
public enum TD_UnitDataType
{
    TD_BUILDING_TYPE = 1,
    TD_SOLDIER_TYPE = 2,
    TD_FOOTSTOOL_TYPE = 3,
    TD_MIXED_TYPE = 4,
    TD_PERMANENT_TYPE = 5,
}

/// <summary>
/// 技能释放时按TD_UnitData.Type区分的单位类型。Building是无模型的法术单位（类型3）：
/// 它的抛射物从己方主塔发出，被击中后单位消失。
/// </summary>
public enum UnitType
{
    Soldier = TD_UnitDataType.TD_BUILDING_TYPE,
    Bullet = TD_UnitDataType.TD_SOLDIER_TYPE,
    Building = TD_UnitDataType.TD_FOOTSTOOL_TYPE,
    Effect = TD_UnitDataType.TD_MIXED_TYPE,
    Building_Attack = TD_UnitDataType.TD_PERMANENT_TYPE,
}

/// <summary>
/// 与TD_UnitData.Type（int）直接比较的基础类型
/// </summary>
public static class BaseDataType
{
    /// <summary>
    /// 建筑：占地、计入碰撞建筑数
    /// </summary>
    public const int Town = (int)TD_UnitDataType.TD_BUILDING_TYPE;
}

/// <summary>
/// 伤害类型，取自造成伤害单位的TD_UnitData.Type；法术伤害按目标的MagicDamageRate折算
/// </summary>
public enum UnitDamageType
{
    Magic = TD_UnitDataType.TD_FOOTSTOOL_TYPE,
}

/// <summary>
/// 单位标记（UBaseData.Mark）：0 普通单位，1、2 左右副塔，3 主塔；与MarkType同值
/// </summary>
public static class HeroStateMark
{
    public const int Guard = (int)MarkType.Left;
    public const int CommonTower = (int)MarkType.Right;
    public const int KingTower = (int)MarkType.Main;
}

/// <summary>
/// 技能伤害范围类型（TD_SkillData.HarmAreaType）：0 只打目标，1 范围伤害
/// </summary>
public enum HarmAreaType
{
    Additional = 0,
    Range = 1,
}

/// <summary>
/// 伤害中心（TD_SkillData.HarmAreaRoundType）：0 目标周围，1 施法者周围
/// </summary>
public enum HarmAreaRoundType
{
    TargeAround = 0,
    SelfAround = 1,
}

/// <summary>
/// Buff更改的属性（TD_BuffData.ChangeAttr1/2），0为不更改
/// </summary>
public enum BuffAttr
{
    AttackRate = 1,
    RunRate = 2,
}

/// <summary>
/// 新手引导在服务器键值表中的键。与引导组ID（表中的GroupId）共用一张表，组ID不可取这些值
/// </summary>
public enum NoviceGuideActionID
{
    /// <summary>
    /// 已完成的新手战斗场数，即引导事件AddBattleCount写入的键（KeyType.BattleCount）
    /// </summary>
    BattleNumber = (int)KeyType.BattleCount,
}
