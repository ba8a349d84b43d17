/// <summary>
/// Chat filters; All is 0, and codes 1 to 4 match ChatType's.
/// </summary>
public enum ChatFiltrateType
{
    All = 0,
    Chat = 1,
    Request = 2,
    Video = 3,
    System = 4,
}
