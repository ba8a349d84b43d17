// Stand-in for the game server: the shop requests (card offers, chests, gold, gems) and pay orders,
// computed from the player's state and the item table. Gems and the monthly card cost money: their
// direct purchase is refused, and an order is paid only when the pay SDK reported it paid.
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public static class ShopHandlers
    {
        public static void Register(Server server)
        {
            // Type 2 re-rolls the offers for refreshParam.cost gems; any other type shows them.
            server.On<C2SMallCardRefresh>(MsgCmdDef.HTTP_MALL_CARD_SHOW, (p, req) =>
            {
                if (req.type == 2)
                {
                    if (p.Gems < Player.MallRefreshCost)
                    {
                        return ErrorCode.GEMS_LACK;
                    }
                    p.Gems -= Player.MallRefreshCost;
                }
                S2CMallCardRefresh reply = new S2CMallCardRefresh { time = new DortaZo.Timer { cur = Player.Now, mall = Player.MallRefreshTime }, refreshFlag = p.MallCardNew };
                reply.mallCard.AddRange(p.MallOffers(req.type == 2));
                reply.refreshParam = p.MallRefreshParam();
                // The month card's own offer, one copy of the day's rarest card, which only a holder of
                // the month card may buy (isBuy); the month card costs money and is never paid here.
                MallCardShow rarest = reply.mallCard[reply.mallCard.Count - 1];
                reply.mallMonthCard.Add(new MallCardShow { cardId = rarest.cardId, cardTId = rarest.cardTId, price = rarest.price, buyNum = 0, beLeftNum = 1, beLeftNumMax = 1, priceAll = rarest.price });
                reply.isBuy = false;
                return reply;
            });
            // Type 2 buys all that is left of the offer, else one card; gold pays.
            server.On<C2SMallCardBuy>(MsgCmdDef.HTTP_MALL_CARD_BUY, (p, req) =>
            {
                MallCardShow offer = p.MallOffers().Find(o => o.cardTId == req.cardId);
                if (offer == null || offer.beLeftNum <= 0)
                {
                    return ErrorCode.BUYCARD;
                }
                int count = req.type == 2 ? offer.beLeftNum : 1;
                if (p.Gold < offer.price * count)
                {
                    return ErrorCode.GOLD_LACK;
                }
                p.Gold -= offer.price * count;
                offer.buyNum += count;
                offer.beLeftNum -= count;
                offer.priceAll = offer.price * offer.beLeftNum;
                return new S2CMallCardBuy { mallCard = offer, cardInfo = Drops.GiveCard(p, offer.cardTId, count) };
            });
            server.On<C2SMallChestBuy>(MsgCmdDef.HTTP_MALL_CHEST_BUY, (p, req) =>
            {
                MallChestShow offer = p.MallChests().Find(o => o.chestId == req.chestId);
                if (offer == null)
                {
                    return ErrorCode.BUYCHEST;
                }
                if (p.Gems < offer.price)
                {
                    return ErrorCode.GEMS_LACK;
                }
                p.Gems -= offer.price;
                S2CMallChestBuy reply = new S2CMallChestBuy();
                reply.changeItem.AddRange(Drops.Roll(p, offer.chestId));
                reply.changeItem.Add(new ChangeItem { type = CHANGETYPE.COST_GEMS, num = offer.price });
                return reply;
            });
            server.On<C2SMallGoldsBuy>(MsgCmdDef.HTTP_MALL_GOLD_BUY, (p, req) =>
            {
                ItemShow pack = Player.MallPacks(ItemDropType.Gold).Find(o => o.id == req.goldsId);
                if (pack == null)
                {
                    return ErrorCode.BUYGOLD;
                }
                if (p.Gems < pack.cost.num)
                {
                    return ErrorCode.GEMS_LACK;
                }
                p.Gems -= pack.cost.num;
                S2CMallGoldsBuy reply = new S2CMallGoldsBuy { goldsId = pack.id };
                reply.changeItem.AddRange(Drops.Roll(p, pack.id));
                reply.changeItem.Add(new ChangeItem { type = CHANGETYPE.COST_GEMS, num = pack.cost.num });
                return reply;
            });
            server.On<C2SMallGemRefresh>(MsgCmdDef.HTTP_MALL_GEM_SHOW, (p, req) =>
            {
                S2CMallGemRefresh reply = new S2CMallGemRefresh();
                reply.mallGems.AddRange(Player.MallPacks(ItemDropType.Gems));
                return reply;
            });
            server.On<C2SMallGemsBuy>(MsgCmdDef.HTTP_MALL_GEWS_BUY, (p, req) => ErrorCode.BUYGEMS);
            server.On<C2SMonthlyPackageBuy>(MsgCmdDef.HTTP_ACTIVITY_MONTHLY_PACKAGE_BUY, (p, req) => ErrorCode.ACTIVITY_MONTHLY_FAIL);
            // An order for a goods row (TD_Goods ID), at its item's price.
            server.On<C2SReqOrderId>(MsgCmdDef.HTTP_PAYSDK_REQ_ORDERID, (p, req) =>
            {
                TD_GoodsData goods = Tables.Instance.TD_GoodsDataList.Find(g => g.ID == req.payid);
                if (goods == null)
                {
                    return new S2CResOrderId { payid = req.payid, result = 0, orderid = string.Empty };
                }
                string orderId = p.PId + "-" + (p.Orders.Count + 1) + "-" + Player.Now;
                p.Orders[orderId] = goods.ID;
                return new S2CResOrderId { payid = req.payid, result = 1, orderid = orderId, money = int.Parse(Tables.Instance.Item(goods.ItemID).Price.Split(':')[1]) };
            });
            // State 1 is the pay SDK's "paid" with its trade id; only then, and only for an order issued
            // to this player, are the gems delivered (state 3, once); any other check fails (state 0).
            server.On<C2SReqCheckOrder>(MsgCmdDef.HTTP_PAYSDK_CHECK_ORDER, (p, req) =>
            {
                int goodsId;
                if (req.state != 1 || string.IsNullOrEmpty(req.tradeid) || !p.Orders.TryGetValue(req.orderid, out goodsId))
                {
                    return new S2CResCheckOrder { orderid = req.orderid, state = 0 };
                }
                p.Orders.Remove(req.orderid);
                TD_GoodsData goods = Tables.Instance.TD_GoodsDataList.Find(g => g.ID == goodsId);
                S2CMallGemsBuy gems = new S2CMallGemsBuy { gewsId = goods.ItemID };
                gems.changeItem.AddRange(Drops.Roll(p, goods.ItemID));
                return new S2CResCheckOrder { orderid = req.orderid, state = 3, paytype = (int)goods.Type, gews = gems };
            });
        }
    }
}
