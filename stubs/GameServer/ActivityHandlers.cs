// Stand-in for the game server: the activities (seven-day login, growth fund, month card, first
// recharge, first-buy double, gift codes), this stand-in's own data, with replies computed from the
// player's state; every reward goes through the drop roller. Nothing paid with money is ever paid
// here, so the month card and the first-recharge gift never become claimable.
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public static class ActivityHandlers
    {
        public const int SevenLogin = 1, GrowthFund = 2, MonthCard = 3, FirstBuyDouble = 4, FirstRecharge = 5, GiftCode = 6;

        /// <summary>
        /// The rewards ("type:id:num;...") of login days 1 to 7.
        /// </summary>
        public static readonly string[] SevenLoginRewards = { "1:0:100", "1:0:200", "2:0:10", "1:0:300", "2:0:20", "1:0:500", "2:0:50" };

        /// <summary>
        /// The growth fund's price in gems, its stages' player levels and their rewards.
        /// </summary>
        public const int FundCost = 80;
        public static readonly int[] FundLevels = { 2, 3, 4, 5 };
        public static readonly string[] FundRewards = { "2:0:40", "2:0:60", "2:0:80", "2:0:100" };

        /// <summary>
        /// The month card's price in money (RMB) and its daily rewards.
        /// </summary>
        public const int MonthCardPrice = 30;
        public const string MonthCardRewards = "2:0:30";
        public const string FirstRechargeRewards = "2:0:100;1:0:2000";

        /// <summary>
        /// The gift codes this server knows: code -> its type (one code of a type per player) and rewards.
        /// </summary>
        public static readonly Dictionary<string, KeyValuePair<int, string>> GiftCodes = new Dictionary<string, KeyValuePair<int, string>>
        {
            { "WELCOME2017", new KeyValuePair<int, string>(1, "1:0:500") },
            { "WELCOMEBACK", new KeyValuePair<int, string>(1, "1:0:300") },
            { "GEMGIFT", new KeyValuePair<int, string>(2, "2:0:20") },
        };

        public static void Register(Server server)
        {
            // Asked for at each lobby entry: the lobby entry counts the login day.
            server.On<C2SActivityTotal>(MsgCmdDef.HTTP_ACTIVITY_TOTAL, (p, req) =>
            {
                p.CountLoginDay();
                S2CActivityTotal reply = new S2CActivityTotal();
                reply.total.Add(Total(SevenLogin, ActivityType.SEVEN_LOGIN, "SevenLogin"));
                reply.total.Add(Total(GrowthFund, ActivityType.GROWTH_FUND, "GrowthFund"));
                reply.total.Add(Total(MonthCard, ActivityType.MONTHLY_PACKAGE, "MonthCard"));
                reply.total.Add(Total(FirstBuyDouble, ActivityType.FIRST_RECHARGE_DOUBLE, "FirstBuyDouble"));
                reply.total.Add(Total(FirstRecharge, ActivityType.FIRST_RECHARGE_REWARD, "FirstRecharge"));
                reply.total.Add(Total(GiftCode, ActivityType.REWARD_CODE, "GiftCode"));
                return reply;
            });
            server.On<C2SSevenLogin>(MsgCmdDef.HTTP_ACTIVITY_SEVEN_LOGIN, (p, req) =>
            {
                S2CSevenLogin reply = new S2CSevenLogin { activityId = SevenLogin, dayNumber = p.LoginDays };
                reply.items.AddRange(p.SevenLoginItems());
                return reply;
            });
            server.On<C2SGrowthFund>(MsgCmdDef.HTTP_ACTIVITY_GROWTH_FUND, (p, req) => Fund(p));
            server.On<C2SGrowthFundBuy>(MsgCmdDef.HTTP_ACTIVITY_GROWTH_FUND_BUY, (p, req) =>
            {
                if (p.FundBought)
                {
                    return ErrorCode.ACTIVITY_GROWTH_FUND_BUY_ALREADY;
                }
                if (p.Gems < FundCost)
                {
                    return ErrorCode.GEMS_LACK;
                }
                p.Gems -= FundCost;
                p.FundBought = true;
                S2CGrowthFund fund = Fund(p);
                S2CGrowthFundBuy reply = new S2CGrowthFundBuy { activityId = GrowthFund, buyCost = fund.buyCost, canBuy = false };
                reply.items.AddRange(fund.items);
                return reply;
            });
            // Only a claimable item is given (a day or stage reached, not yet claimed).
            server.On<C2SActivityReward>(MsgCmdDef.HTTP_ACTIVITY_REWARD, (p, req) =>
            {
                List<SevenLoginItem> items = req.activityId == SevenLogin ? p.SevenLoginItems()
                    : req.activityId == GrowthFund ? p.GrowthFundItems() : new List<SevenLoginItem>();
                SevenLoginItem item = items.Find(i => i.activityIdSub == req.activityIdSub);
                if (item == null || item.state != ActivityState.FININSH)
                {
                    return ErrorCode.ACTIVITY_REWARDS;
                }
                p.Claimed.Add(req.activityId * 100 + req.activityIdSub);
                S2CActivityReward reply = new S2CActivityReward
                {
                    activityId = req.activityId, activityIdSub = req.activityIdSub, state = ActivityState.ALREADY_OBTAIN,
                    type = req.activityId == SevenLogin ? ActivityType.SEVEN_LOGIN : ActivityType.GROWTH_FUND,
                };
                reply.items.AddRange(p.GiveRewards(item.rewards));
                return reply;
            });
            server.On<C2SMonthlyPackage>(MsgCmdDef.HTTP_ACTIVITY_MONTHLY_PACKAGE_SHOW, (p, req) =>
            {
                S2CMonthlyPackage reply = new S2CMonthlyPackage
                {
                    activityId = MonthCard, duration = 0, desc = string.Empty, receive = ActivityState.UNFININSH,
                    mallMonthly = new ItemShow { name = string.Empty, icon = string.Empty, effect = string.Empty, cost = new ChangeItem { type = CHANGETYPE.RMB, num = MonthCardPrice }, dropShow = string.Empty, ArtsResources = string.Empty },
                };
                reply.items.AddRange(Rewards(MonthCardRewards));
                return reply;
            });
            server.On<C2SFirstBuyDouble>(MsgCmdDef.HTTP_ACTIVITY_FIRST_RECHARGE_DOUBLE, (p, req) => new S2CFirstBuyDouble { activityId = FirstBuyDouble, sellout = false });
            // Shown (getOrReceive 1); a claim (2) is refused, since no recharge is ever paid here.
            server.On<C2SFirstRechargeGift>(MsgCmdDef.HTTP_ACTIVITY_FIRST_RECHARGE, (p, req) =>
            {
                if (req.getOrReceive == 2)
                {
                    return ErrorCode.ACTIVITY_REWARDS;
                }
                S2CFirstRechargeGift reply = new S2CFirstRechargeGift { activityId = FirstRecharge, canReceive = ActivityState.UNFININSH, getOrReceive = 1 };
                reply.items.AddRange(Rewards(FirstRechargeRewards));
                return reply;
            });
            server.On<C2SGiftCodeTake>(MsgCmdDef.HTTP_ACTIVITY_GIFT_CODE_TAKE, (p, req) =>
            {
                KeyValuePair<int, string> code;
                if (!GiftCodes.TryGetValue(req.code.ToUpperInvariant(), out code))
                {
                    return ErrorCode.GIFT_CODE_ERROR;
                }
                if (!p.CodeTypesTaken.Add(code.Key))
                {
                    return ErrorCode.GIFT_CODE_TYPE_ALREADY_TAKE;
                }
                S2CGiftCoceTake reply = new S2CGiftCoceTake { result = 1 };
                reply.gifts.AddRange(p.GiveRewards(code.Value));
                return reply;
            });
        }

        private static ActivityTotal Total(int id, ActivityType type, string name)
        {
            return new ActivityTotal { id = id, type = type, icon = "Activity;Activity_Title_" + name, btnIcon = "Activity;Activity_Btn_" + name, dateDisplay = false, startDate = string.Empty, endDate = string.Empty };
        }

        private static S2CGrowthFund Fund(Player p)
        {
            S2CGrowthFund reply = new S2CGrowthFund { activityId = GrowthFund, buyCost = new ChangeItem { type = CHANGETYPE.GEMS, num = FundCost }, canBuy = !p.FundBought };
            reply.items.AddRange(p.GrowthFundItems());
            return reply;
        }

        /// <summary>
        /// A reward string's items ("type:id:num;...", as the client reads it).
        /// </summary>
        public static List<ChangeItem> Rewards(string rewards)
        {
            List<ChangeItem> items = new List<ChangeItem>();
            foreach (string entry in rewards.Split(';'))
            {
                string[] part = entry.Split(':');
                items.Add(new ChangeItem { type = (CHANGETYPE)int.Parse(part[0]), id = int.Parse(part[1]), num = int.Parse(part[2]) });
            }
            return items;
        }
    }
}
