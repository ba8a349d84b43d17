/// <summary>
/// Two values, PVP and GuildPVP; no member has value 0.
/// </summary>
public enum BattleEndType
{
    PVP = 1,
    GuildPVP = 2
}
