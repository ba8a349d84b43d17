/// <summary>
/// Eight display actions, coded 0 to 7, from CreateUnit to PlaySound.
/// </summary>
public enum BattleManagerDisplayFunName
{
    CreateUnit = 0,
    PlayEffect = 1,
    ShowUICoolDown = 2,
    AddCacheObj = 3,
    DelCacheObj = 4,
    CreateProjectile = 5,
    DelProjectile = 6,
    PlaySound = 7,
}
