/// <summary>
/// Card stat kinds, coded 0 to 25 with None as 0. They cover HP, damage, speeds, ranges, spawn
/// figures, durations and four mirrored-rarity entries.
/// </summary>
public enum CardInfoType
{
    None = 0,
    HP = 1,
    Harm = 2,
    AreaHarm = 3,
    AttackSpeed = 4,
    DPS = 5,
    TargetType = 6,
    MoveSpeed = 7,
    Range_Close = 8,
    Range = 9,
    DeploymentTime = 10,
    Count_Self = 11,
    LifeTime = 12,
    Production_Speed = 13,
    Spawn_Speed = 14,
    Spawn_Count = 15,
    Spawn_Level = 16,
    CrownTowerDamage = 17,
    DeathDamage = 18,
    Duration = 19,
    Radius = 20,
    Mirrored_Common = 21,
    Mirrored_Rare = 22,
    Mirrored_Epic = 23,
    Mirrored_Legendary = 24,
    Sheild = 25,
}
