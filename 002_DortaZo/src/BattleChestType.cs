/// <summary>
/// Three chest kinds, battle, free and crown, coded 0 to 2.
/// </summary>
public enum BattleChestType
{
    BattleChest = 0,
    FreeChest = 1,
    CrownChest = 2,
}
