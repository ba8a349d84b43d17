/// <summary>
/// Battle states, coded 0 to 6 in the listed order.
/// </summary>
public enum BattleState
{
    None = 0,
    Init = 1,
    LoadScene = 2,
    Start = 3,
    Fight = 4,
    End = 5,
    Stop = 6,
}
