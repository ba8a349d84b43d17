/// <summary>
/// 数据
/// </summary>
public enum DataType
{
    /// <summary>
    /// 未定义
    /// </summary>
    None = 0,
    /// <summary>
    /// 客户端验证ID
    /// <para>String</para>
    /// </summary>
    Token_S = 1,
    /// <summary>
    /// 玩家名字
    /// <para>String</para>
    /// </summary>
    Name_S = 2,
    /// <summary>
    /// 玩家金币
    /// <para>Int</para>
    /// </summary>
    Gold_I = 3,
    /// <summary>
    /// 玩家经验
    /// <para>Long</para>
    /// </summary>
    Exp_L = 4,
    /// <summary>
    /// 玩家等级
    /// <para>Int</para>
    /// </summary>
    Level_I = 5,
    /// <summary>
    /// 玩家杯数
    /// <para>Int</para>
    /// </summary>
    Trophy_I = 6,
    /// <summary>
    /// 玩家钻石
    /// <para>Int</para>
    /// </summary>
    Gems_I = 7,
    /// <summary>
    /// 竞技场挑战次数
    /// <para>Int</para>
    /// </summary>
    Arena_I = 8,
    /// <summary>
    /// 竞技场最大积分
    /// <para>Int</para>
    /// </summary>
    MaxArena_I = 9,
    /// <summary>
    /// 玩家当前选择队伍ID
    /// <para>Int</para>
    /// </summary>
    CurTeamID_I = 10,
    /// <summary>
    /// 服务器当前时间(毫秒)
    /// <para>Int</para>
    /// </summary>
    ServerTime_I = 11,
    /// <summary>
    /// 玩家充值钻石(RMB到钻石的比例根据后台配置文件)
    /// <para>Int</para>
    /// </summary>
    RMB_I = 12,
    /// <summary>
    /// 公会ID(-1为未加入公会)
    /// <para>Int</para>
    /// </summary>
    GuildID_I = 13,
    /// <summary>
    /// 当日捐赠次数
    /// <para>Int</para>
    /// </summary>
    DayDonation_I = 14,
    /// <summary>
    /// 玩家未读邮件数
    /// <para>Int</para>
    /// </summary>
    UnReadMailCount_I = 15,
    /// <summary>
    /// 玩家头像(0为默认头像)
    /// <para>Int</para>
    /// </summary>
    HeadPortrait_I = 16,
    /// <summary>
    /// 玩家头像(0为默认头像)
    /// <para>String</para>
    /// </summary>
    HeadPortrait_S = 17,
    /// <summary>
    /// 公会头像
    /// <para>String</para>
    /// </summary>
    GuildIcon_S = 18,
    /// <summary>
    /// 公会名字
    /// <para>String</para>
    /// </summary>
    GuildName_S = 19,
    /// <summary>
    /// 公会职位
    /// <para>Int</para>
    /// </summary>
    GuildMemberLv = 20,
    /// <summary>
    /// 玩家设置名字次数
    /// <para>Int</para>
    /// </summary>
    SetNameCount_I = 21,
    /// <summary>
    /// 开箱子到达期限还剩的毫秒
    /// <para>Int</para>
    /// </summary>
    BattleChestOpenNowCount_I = 22,
    /// <summary>
    /// 开箱子已达到期限
    /// <para>Bool</para>
    /// </summary>
    BattleChestOpenNowFlag_B = 23,
    /// <summary>
    /// 开箱子消耗类型
    /// <para>Int</para>
    /// </summary>
    OpenChestCostType_I = 24,
}
