/// <summary>
/// Two activity-log views, Battle and Card, coded 0 and 1.
/// </summary>
public enum ActivityLogViewType
{
    Battle = 0,
    Card = 1,
}
