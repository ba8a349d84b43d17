/// <summary>
/// Three app modes, Release, Debug and DebugUpdate, coded 0 to 2.
/// </summary>
public enum AppMode
{
    Release = 0,
    Debug = 1,
    DebugUpdate = 2,
}
