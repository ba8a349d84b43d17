/// <summary>
/// Chest animation states, coded 0 to 10 in the listed order.
/// </summary>
public enum ChestAnimationState
{
    Wait = 0,
    Sleep = 1,
    Open = 2,
    Complete = 3,
    Get = 4,
    NextCard = 5,
    Get_Shop = 6,
    Complete_Shop = 7,
    Complete_Give = 8,
    Shake = 9,
    Clear = 10,
}
