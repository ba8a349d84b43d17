/// <summary>
/// Chat message kinds, coded 0 to 4, with None as 0.
/// </summary>
public enum ChatType
{
    None = 0,
    Chat = 1,
    Request = 2,
    Video = 3,
    System = 4,
}
