/// <summary>
/// Three card-log views, All, Want and Donate, coded 0 to 2.
/// </summary>
public enum ActivityLogCardViewType
{
    All = 0,
    Want = 1,
    Donate = 2,
}
