/// <summary>
/// Two card log kinds, Require and Donate, coded 0 and 1.
/// </summary>
public enum CardLogType
{
    Require = 0,
    Donate = 1,
}
