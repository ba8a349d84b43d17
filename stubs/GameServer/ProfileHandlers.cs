// Stand-in for the game server: the player profile, renames, head portraits and the deck's hero,
// computed from the player's state.
using System.Linq;
using DortaZo;

namespace GameServer
{
    public static class ProfileHandlers
    {
        public static void Register(Server server)
        {
            server.On<C2SPlayerInfo>(MsgCmdDef.HTTP_PLAYER_INFO, (p, req) =>
            {
                int pId;
                Player player = int.TryParse(req.selPId, out pId) ? server.PlayerById(pId) : null;
                return player == null ? (object)ErrorCode.ITEM_FAIL : player.Profile();
            });
            // The name's length within TD_CommonConfig Player_NameMin and Player_NameMax; renames after
            // the first cost Player_ChangeName_Cost ("type:id:amount", in gems).
            server.On<C2SSetName>(MsgCmdDef.HTTP_SET_NAME, (p, req) =>
            {
                string name = req.newName ?? string.Empty;
                if (name.Length < Tables.Instance.Config("Player_NameMin") || name.Length > Tables.Instance.Config("Player_NameMax"))
                {
                    return ErrorCode.PLAYER_NAME_LENGTH;
                }
                S2CSetName reply = new S2CSetName();
                if (p.SetNameNum > 0)
                {
                    int cost = int.Parse(Tables.Instance.TD_CommonConfigDataList.Find(row => row.Key == "Player_ChangeName_Cost").Value.Split(':')[2]);
                    if (p.Gems < cost)
                    {
                        return ErrorCode.GEMS_LACK;
                    }
                    p.Gems -= cost;
                    reply.costItem.Add(new ChangeItem { type = CHANGETYPE.COST_GEMS, num = cost });
                }
                p.Name = name;
                p.SetNameNum++;
                reply.newName = p.Name;
                reply.setNameNum = p.SetNameNum;
                return reply;
            });
            server.On<C2SISNEWICON>(MsgCmdDef.HTTP_PLAYERICON_ISNEW, (p, req) => new S2CISNEWICON { flag = p.Icons().Any(id => !p.IconsSeen.Contains(id)) });
            server.On<C2SOPENICONLIST>(MsgCmdDef.HTTP_VIEW_PERSONICONLIST, (p, req) =>
            {
                S2COPENICONLIST reply = new S2COPENICONLIST();
                reply.iconInfos.AddRange(p.Icons().Select(id => new PlayerIconInfo { id = id, isNew = !p.IconsSeen.Contains(id) }));
                return reply;
            });
            // The reply carries no body.
            server.On<C2SCLOSEICONLIST>(MsgCmdDef.HTTP_PLAYERICON_CLOSE, (p, req) =>
            {
                p.IconsSeen.UnionWith(req.iconIds);
                return null;
            });
            server.On<C2SSELECTICON>(MsgCmdDef.HTTP_PLAYERICON_SELECT, (p, req) =>
            {
                if (!p.Icons().Contains(req.id))
                {
                    return ErrorCode.ITEM_FAIL;
                }
                p.Icon = req.id;
                return new S2CSELECTICON { id = p.Icon };
            });
            server.On<C2SHeroUse>(MsgCmdDef.HTTP_HERO_USE, (p, req) =>
            {
                if (req.deck < 1 || req.deck > p.Decks.Length || !p.Heroes.Exists(h => h.id == req.heroId))
                {
                    return ErrorCode.HERO_CHANGE;
                }
                p.DeckHeroes[req.deck - 1] = req.heroId;
                return new S2CHeroUse { deck = req.deck, heroId = req.heroId };
            });
        }
    }
}
