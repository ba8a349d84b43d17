// Stand-in for the game server: one player's shop state (today's card offers, re-rolls, pay orders).
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// Gems a re-roll of the card offers costs.
        /// </summary>
        public const int MallRefreshCost = 10;

        private int _mallDay = -1;
        private List<MallCardShow> _mallOffers;

        /// <summary>
        /// Re-rolls of the card offers today.
        /// </summary>
        public int MallRerolls;

        /// <summary>
        /// The pay orders this server issued to the player and not yet delivered: order id -> goods id.
        /// </summary>
        public readonly Dictionary<string, int> Orders = new Dictionary<string, int>();

        /// <summary>
        /// Today's card offers with what is left of them; a new day (or a re-roll) deals them anew.
        /// </summary>
        public List<MallCardShow> MallOffers(bool reroll = false)
        {
            if (_mallDay != Now / 86400)
            {
                _mallDay = Now / 86400;
                MallRerolls = 0;
                _mallOffers = null;
            }
            if (reroll)
            {
                MallRerolls++;
                _mallOffers = null;
            }
            return _mallOffers ?? (_mallOffers = MallCards(MallRerolls));
        }

        public MallRefresh MallRefreshParam()
        {
            return new MallRefresh { num = MallRerolls, cost = MallRefreshCost, remainFreeNum = 0 };
        }
    }
}
