/// <summary>
/// Three card kinds, coded 1 to 3; no member has value 0.
/// </summary>
public enum CardType
{
    Card = 1,
    Skill = 2,
    Mirroring = 3,
}
