/// <summary>
/// Chest kinds; FreeChest, coded 0, is the only member.
/// </summary>
public enum ChestType
{
    FreeChest = 0,
}
