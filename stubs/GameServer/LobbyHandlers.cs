// Stand-in for the game server: the replies of the lobby (function opening, read marks, the shop's
// chests) and of the cards (collection, decks, upgrade), computed from the player's state.
using DortaZo;

namespace GameServer
{
    public static class LobbyHandlers
    {
        /// <summary>
        /// Common-config rows "Unlocking_ID" open function ID: "conditions|locked-tips key".
        /// </summary>
        private const string UnlockingPrefix = "Unlocking_";

        public static void Register(Server server)
        {
            server.On<C2SUnlocking>(MsgCmdDef.HTTP_UNLOCKING, (p, req) =>
            {
                // The tutorial is switched by the player's setting; the other functions open by player level.
                S2CUnlocking reply = new S2CUnlocking();
                reply.unlocking.Add(new Unlocking { id = "Tutor_Switch", switchFlag = p.Tutorial, conditions = string.Empty, lockedTips = string.Empty });
                foreach (TD_CommonConfigData row in Tables.Instance.TD_CommonConfigDataList)
                {
                    if (row.Key.StartsWith(UnlockingPrefix))
                    {
                        string[] parts = row.Value.Split('|');
                        reply.unlocking.Add(new Unlocking { id = row.Key.Substring(UnlockingPrefix.Length), switchFlag = true, conditions = parts[0], lockedTips = parts[1] });
                    }
                }
                return reply;
            });
            server.On<C2SCardAll>(MsgCmdDef.HTTP_GET_CARD_ALL, (p, req) =>
            {
                S2CCardAll reply = new S2CCardAll { hero1 = p.DeckHeroes[0], hero2 = p.DeckHeroes[1], hero3 = p.DeckHeroes[2] };
                reply.cards.AddRange(p.Cards);
                reply.cardDeck1.AddRange(p.Decks[0]);
                reply.cardDeck2.AddRange(p.Decks[1]);
                reply.cardDeck3.AddRange(p.Decks[2]);
                reply.heroList.AddRange(p.Heroes);
                return reply;
            });
            server.On<C2SChangeNewCheck>(MsgCmdDef.HTTP_CHANGE_NEW_CHECK, (p, req) =>
            {
                p.ClearNew(req.type, req.id);
                return new S2CChangeNewCheck();
            });
            server.On<C2SMallChestRefresh>(MsgCmdDef.HTTP_MALL_CHEST_SHOW, (p, req) =>
            {
                S2CMallChestRefresh reply = new S2CMallChestRefresh();
                reply.mallChest.AddRange(p.MallChests());
                return reply;
            });
            server.On<C2SCardUse>(MsgCmdDef.HTTP_CARD_USE, (p, req) =>
            {
                if (req.deck < 1 || req.deck > p.Decks.Length || req.deckPos < 0 || req.deckPos >= p.Decks[req.deck - 1].Count)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                p.Decks[req.deck - 1][req.deckPos] = req.cardId;
                return new S2CCardUse { deck = req.deck, deckPos = req.deckPos, cardId = req.cardId };
            });
            server.On<C2SCardBattleDeck>(MsgCmdDef.HTTP_CARD_BATTLE_DECK, (p, req) =>
            {
                if (req.deck < 1 || req.deck > p.Decks.Length)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                p.Deck = req.deck;
                return new S2CCardBattleDeck { deck = p.Deck };
            });
            server.On<C2SCardUpgrade>(MsgCmdDef.HTTP_CARD_UPGRADE, (p, req) => p.UpgradeCard(req.cardId));
        }
    }
}
