/// <summary>
/// SINGLE, Pk and BeiKaoShang alias PVE, so all four equal 0.
/// </summary>
public enum BattleType
{
    PVE = 0,
    PVP = 1,
    REC = 2,
    SINGLE = PVE,
    Pk = PVE,
    BeiKaoShang = PVE,
}
