// Stand-in for the game server: the replies to the client's requests, computed from the request
// and the player's state.
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public static class Handlers
    {
        public static void Register(Server server)
        {
            // The account check makes the token from the account; a new account is a new player, named after it
            // unless in the tutorial, whose novice guide names the player.
            server.On<C2SSDKCheck>(MsgCmdDef.HTTP_SDK_CHECK, (none, req) =>
            {
                Player player = server.GetPlayer("token-" + req.accessId);
                bool isNew = player.FirstLogin;
                if (isNew && !player.Tutorial)
                {
                    player.Name = req.username;
                }
                return new S2CSDKCheck { token = player.Token, resFlag = isNew ? 1 : 0 };
            });
            server.On<C2SLogin>(MsgCmdDef.HTTP_LOGIN, (p, req) =>
            {
                S2CLogin reply = new S2CLogin
                {
                    pId = p.PId, name = p.Name, level = p.Level, exp = p.Exp, trophy = p.Trophy, gold = p.Gold,
                    gews = p.Gems, arena = p.Arena, arenaMax = p.Arena, deck = p.Deck, icon = p.Icon, guildId = p.GuildId,
                    timer = new DortaZo.Timer { cur = Player.Now, mall = Player.MallRefreshTime },
                    gateip = "127.0.0.1", gateport = server.GatePort, openChestType = CHANGETYPE.GEMS, firstLogin = p.FirstLogin,
                    hero1 = p.DeckHeroes[0], hero2 = p.DeckHeroes[1], hero3 = p.DeckHeroes[2], setNameNum = p.SetNameNum,
                };
                reply.cards.AddRange(p.Cards);
                reply.cardDeck1.AddRange(p.Decks[0]);
                reply.cardDeck2.AddRange(p.Decks[1]);
                reply.cardDeck3.AddRange(p.Decks[2]);
                reply.heroList.AddRange(p.Heroes);
                reply.mallCard.AddRange(p.MallOffers());
                reply.mallChest.AddRange(p.MallChests());
                reply.mallGems.AddRange(Player.MallPacks(ItemDropType.Gems));
                reply.mallGold.AddRange(Player.MallPacks(ItemDropType.Gold));
                p.FirstLogin = false;
                // A new login is a new client, whose gate connection is still to come.
                p.Connection = null;
                return reply;
            });
            server.On<C2SPlayerProperty>(MsgCmdDef.HTTP_GET_PLAYER_PROPERTY, (p, req) =>
            {
                S2CPlayerProperty reply = new S2CPlayerProperty();
                reply.changeItem.AddRange(p.Properties());
                return reply;
            });
            server.On<C2SChangeKeyValueList>(MsgCmdDef.HTTP_KEY_VALUE_GET, (p, req) => KeyValues(p));
            server.On<C2SChangeKeyValueList>(MsgCmdDef.HTTP_KEY_VALUE_SET, (p, req) =>
            {
                foreach (KeyValueStruct pair in req.list)
                {
                    p.KeyValues[pair.key] = pair.value;
                    if (pair.key == Player.NoviceBattleKey)
                    {
                        p.PutNoviceBattleChest(pair.value);
                    }
                }
                return KeyValues(p);
            });
            server.On<C2STickInfo>(MsgCmdDef.HTTP_PLAY_TICK, (p, req) =>
            {
                S2CTickInfo reply = new S2CTickInfo();
                foreach (TickType type in req.tickTypes)
                {
                    reply.tickObjects.Add(new TickObject { tickType = type, num = p.TickCount(type) });
                }
                return reply;
            });
            server.On<C2SPveDataList>(MsgCmdDef.HTTP_VIEW_PVELIST, (p, req) => new S2CPveDataList());
            ChestHandlers.Register(server);
            ShopHandlers.Register(server);
            LobbyHandlers.Register(server);
            BattleHandlers.Register(server);
            GuildHandlers.Register(server);
            MailHandlers.Register(server);
            RankingHandlers.Register(server);
            AchievementHandlers.Register(server);
            LogHandlers.Register(server);
            ActivityHandlers.Register(server);
            ProfileHandlers.Register(server);
        }

        private static S2CChangeKeyValueList KeyValues(Player p)
        {
            S2CChangeKeyValueList reply = new S2CChangeKeyValueList { uid = p.PId, arena = p.Arena };
            reply.list.AddRange(p.KeyValueList());
            return reply;
        }
    }
}
