/// <summary>
/// Three PVE modes: training, novice guide and challenge, coded 0 to 2.
/// </summary>
public enum BattleMode
{
    PVE_Training = 0,
    PVE_NoviceGuide = 1,
    PVE_ChallengeBattle = 2
}
