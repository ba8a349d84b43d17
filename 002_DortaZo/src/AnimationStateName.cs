/// <summary>
/// Animation states; None is -1, and no member has value 6.
/// </summary>
public enum AnimationStateName
{
    None = -1,
    Idle = 0,
    Run = 1,
    Attack = 2,
    Die = 3,
    BeHit = 4,
    Skill_1 = 5,
    Stun = 7,
    Win = 8,
    Charge = 9,
    Active = 10,
    UnActive = 11,
    StartJump = 12,
    EndJump = 13,
}
