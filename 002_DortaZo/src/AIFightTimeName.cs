/// <summary>
/// Two values, Normal and LostOneTower, coded 0 and 1.
/// </summary>
public enum AIFightTimeName
{
    Normal = 0,
    LostOneTower = 1,
}
