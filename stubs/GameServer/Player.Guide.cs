// Stand-in for the game server: one player's tutorial switch (the novice guide).
namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// Whether function opening switches the tutorial (Tutor_Switch) on for this player; a new player
        /// takes the server's setting (Server.Tutorial).
        /// </summary>
        public bool Tutorial;
    }
}
