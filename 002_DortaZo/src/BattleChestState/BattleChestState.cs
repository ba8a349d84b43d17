/*
 * Declares two internal state enums, one for an item and one for a list; their first three
 * members, None, NotOpen and Opening, share the values 0 to 2.
 */
namespace BattleChestState
{
    internal enum BattleChestItemState
    {
        None,
        NotOpen,
        Opening,
        CanOpen,
    }

    internal enum BattleChestListState
    {
        None,
        NotOpen,
        Opening,
        Unlock,
    }
}
