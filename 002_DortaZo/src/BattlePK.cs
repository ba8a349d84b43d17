/// <summary>
/// 对战(PK)结果
/// </summary>
public static class BattlePK
{
    /// <summary>
    /// 胜负，与S2CGameFinish.win、BattleEndMgr.WinType同值：-1 输，0 平，1 赢
    /// </summary>
    public enum WinType
    {
        NEGA = -1,
        DRAW = 0,
        WIN = 1,
    }
}
