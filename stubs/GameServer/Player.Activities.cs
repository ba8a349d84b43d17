// Stand-in for the game server: one player's activity state (login days, claimed rewards, the growth
// fund, gift codes taken) and the activities' items computed from it.
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The days (UTC) on which the player entered the lobby, counted once a day up to 7.
        /// </summary>
        public int LoginDays;

        private int _lastLoginDay = -1;

        /// <summary>
        /// The claimed items: activity id * 100 + the item's sub id.
        /// </summary>
        public readonly HashSet<int> Claimed = new HashSet<int>();

        public bool FundBought;

        /// <summary>
        /// The gift-code types taken (one code of each type).
        /// </summary>
        public readonly HashSet<int> CodeTypesTaken = new HashSet<int>();

        /// <summary>
        /// Counts today as a login day, once.
        /// </summary>
        public void CountLoginDay()
        {
            if (_lastLoginDay != Now / 86400 && LoginDays < ActivityHandlers.SevenLoginRewards.Length)
            {
                LoginDays++;
            }
            _lastLoginDay = Now / 86400;
        }

        /// <summary>
        /// Day d (sub id d) of the seven-day login: claimable once the player has logged in on d days.
        /// </summary>
        public List<SevenLoginItem> SevenLoginItems()
        {
            List<SevenLoginItem> items = new List<SevenLoginItem>();
            for (int day = 1; day <= ActivityHandlers.SevenLoginRewards.Length; day++)
            {
                items.Add(Item(ActivityHandlers.SevenLogin, day, "Activity_SevenLogin_Day" + day, LoginDays, day, ActivityHandlers.SevenLoginRewards[day - 1], true));
            }
            return items;
        }

        /// <summary>
        /// Stage i (sub id i) of the growth fund: claimable once the fund is bought and the player's
        /// level reaches the stage's.
        /// </summary>
        public List<SevenLoginItem> GrowthFundItems()
        {
            List<SevenLoginItem> items = new List<SevenLoginItem>();
            for (int i = 0; i < ActivityHandlers.FundLevels.Length; i++)
            {
                items.Add(Item(ActivityHandlers.GrowthFund, i + 1, "Activity_GrowthFund_Level" + ActivityHandlers.FundLevels[i], Level, ActivityHandlers.FundLevels[i], ActivityHandlers.FundRewards[i], FundBought));
            }
            return items;
        }

        private SevenLoginItem Item(int activityId, int sub, string desc, int count, int target, string rewards, bool open)
        {
            ActivityState state = Claimed.Contains(activityId * 100 + sub) ? ActivityState.ALREADY_OBTAIN
                : open && count >= target ? ActivityState.FININSH : ActivityState.UNFININSH;
            return new SevenLoginItem { activityIdSub = sub, state = state, desc = desc, completeCount = count, targetCount = target, rewards = rewards };
        }
    }
}
