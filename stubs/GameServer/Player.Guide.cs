// Stand-in for the game server: one player's tutorial switch (the novice guide) and what its novice
// battles give.
namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The key-value that counts the novice battles played (the client's KeyType.BattleCount).
        /// </summary>
        public const int NoviceBattleKey = 148;

        /// <summary>
        /// Whether function opening switches the tutorial (Tutor_Switch) on for this player; a new player
        /// takes the server's setting (Server.Tutorial).
        /// </summary>
        public bool Tutorial;

        /// <summary>
        /// Novice battle n counted: its chest (TD_NoviceBattle ChestId), if any, into a free slot.
        /// </summary>
        public void PutNoviceBattleChest(int number)
        {
            TD_NoviceBattleData battle = Tables.Instance.TD_NoviceBattleDataList.Find(row => row.Id == number);
            if (battle != null && battle.ChestId > 0)
            {
                PutChest(battle.ChestId);
            }
        }
    }
}
