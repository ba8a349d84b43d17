// Stand-in for the game server: one player's chests (battle-chest slots, free chest).
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The free chest's item id, as the client's FreeChestArea names it.
        /// </summary>
        public const int FreeChestId = 100001;

        /// <summary>
        /// The 4 battle-chest slots: chestId 0 is an empty slot; openTime 0 a locked chest, else when
        /// it is ready; newCheck until the client has shown it arrive. A new player holds the
        /// lowest-quality chest of the arena.
        /// </summary>
        public readonly BattleChest[] BattleChests = StarterChests();

        /// <summary>
        /// The free chests, each ready at its openTime; a new player's is ready.
        /// </summary>
        public readonly List<BattleChest> FreeChests = new List<BattleChest> { new BattleChest { chestId = FreeChestId, openTime = Now } };

        /// <summary>
        /// Puts a chest (item id) into the first empty battle-chest slot, locked and new; returns the
        /// slot, or -1 when all four are full.
        /// </summary>
        public int PutChest(int chestId)
        {
            for (int i = 0; i < BattleChests.Length; i++)
            {
                if (BattleChests[i].chestId == 0)
                {
                    BattleChests[i] = new BattleChest { chestId = chestId, openTime = 0, newCheck = true };
                    return i;
                }
            }
            return -1;
        }

        private static BattleChest[] StarterChests()
        {
            BattleChest[] slots = { new BattleChest(), new BattleChest(), new BattleChest(), new BattleChest() };
            List<TD_ItemData> chests = Tables.Instance.Items(ItemDropType.Chest).FindAll(item => item.ID != FreeChestId && item.CompetitiveLevel <= 1);
            chests.Sort((a, b) => a.Quality.CompareTo(b.Quality));
            slots[0].chestId = chests[0].ID;
            return slots;
        }
    }
}
