// Stand-in for the game server: the chest requests (battle-chest slots, free chest), computed from
// the player's chests; each open rolls the chest's drop through Drops.
using System;
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public static class ChestHandlers
    {
        public static void Register(Server server)
        {
            server.On<C2SSelAllChest>(MsgCmdDef.HTTP_SEL_ALL_CHEST, (p, req) =>
            {
                S2CSelAllChest reply = new S2CSelAllChest();
                reply.battleChest.AddRange(p.BattleChests);
                reply.freeChest.AddRange(p.FreeChests);
                return reply;
            });
            // Unlocking starts the chest's countdown, one chest at a time.
            server.On<C2SOpenBattleChestUnlock>(MsgCmdDef.HTTP_OPEN_BATTL_CHEST_UNLOCK, (p, req) =>
            {
                BattleChest chest = p.BattleChests[req.pos];
                if (chest.chestId == 0 || chest.openTime != 0 || Array.Exists(p.BattleChests, c => c.openTime > Player.Now))
                {
                    return ErrorCode.UNLOCK_BATTLE_CHEST;
                }
                chest.openTime = Player.Now + Tables.Instance.Item(chest.chestId).OpenTime;
                return new S2COpenBattleChestUnlock { pos = req.pos, battleChest = chest };
            });
            server.On<C2SOpenBattleChest>(MsgCmdDef.HTTP_OPEN_BATTL_CHEST, (p, req) =>
            {
                BattleChest chest = p.BattleChests[req.pos];
                if (chest.chestId == 0 || chest.openTime == 0 || chest.openTime > Player.Now)
                {
                    return ErrorCode.OPEN_BATTLE_CARD;
                }
                S2COpenBattleChest reply = new S2COpenBattleChest();
                reply.changeItem.AddRange(Open(p, req.pos));
                reply.battleChest.AddRange(p.BattleChests);
                return reply;
            });
            // Opening at once costs Battle_Chest_Cost gems a Battle_Chest_Time seconds of the time
            // left (the whole open time for a locked chest), rounded up.
            server.On<C2SOpenBattleChestGems>(MsgCmdDef.HTTP_OPEN_BATTL_CHEST_GEMS, (p, req) =>
            {
                BattleChest chest = p.BattleChests[req.pos];
                if (chest.chestId == 0)
                {
                    return ErrorCode.OPEN_BATTLE_CARD;
                }
                long left = chest.openTime == 0 ? Tables.Instance.Item(chest.chestId).OpenTime : Math.Max(0, chest.openTime - Player.Now);
                int cost = (int)Math.Ceiling(left / Tables.Instance.Config("Battle_Chest_Time") * Tables.Instance.Config("Battle_Chest_Cost"));
                if (cost > p.Gems)
                {
                    return ErrorCode.GEMS_LACK;
                }
                p.Gems -= cost;
                S2COpenBattleChestGems reply = new S2COpenBattleChestGems();
                reply.changeItem.AddRange(Open(p, req.pos));
                reply.changeItem.Add(new ChangeItem { type = CHANGETYPE.COST_GEMS, num = cost });
                reply.battleChest.AddRange(p.BattleChests);
                return reply;
            });
            // The first free chest in ready order opens and starts its next countdown.
            server.On<C2SOpenFreeChest>(MsgCmdDef.HTTP_OPEN_FREE_CHEST, (p, req) =>
            {
                BattleChest chest = p.FreeChests.Find(c => c.openTime <= Player.Now);
                if (chest == null)
                {
                    return ErrorCode.OPEN_FREE_CARD;
                }
                S2COpenFreeChest reply = new S2COpenFreeChest();
                reply.changeItem.AddRange(Drops.Roll(p, chest.chestId));
                chest.openTime = Player.Now + Tables.Instance.Item(chest.chestId).OpenTime;
                p.FreeChests.Sort((a, b) => a.openTime.CompareTo(b.openTime));
                reply.freeChest.AddRange(p.FreeChests);
                return reply;
            });
        }

        /// <summary>
        /// Rolls the drop of the chest in a slot and empties the slot.
        /// </summary>
        private static List<ChangeItem> Open(Player p, int pos)
        {
            List<ChangeItem> items = Drops.Roll(p, p.BattleChests[pos].chestId);
            p.BattleChests[pos] = new BattleChest();
            return items;
        }
    }
}
