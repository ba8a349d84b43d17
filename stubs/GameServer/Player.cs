// Stand-in for the game server: one player's in-memory state.
using System;
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public class Player
    {
        public Player(int pId, string token, Server server)
        {
            PId = pId;
            Token = token;
            Server = server;
        }

        public readonly int PId;
        public readonly string Token;
        public readonly Server Server;
        public string Name = string.Empty;
        public int Level = 1;
        public int Exp;
        public int Trophy;
        public int Gold = 1000;
        public int Gems = 100;
        public int Arena = 1;
        public int Icon = 1;
        public int GuildId;
        public int Deck = 1;
        public bool FirstLogin = true;
        public readonly Dictionary<int, int> KeyValues = new Dictionary<int, int>();

        public static int Now
        {
            get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        /// <summary>
        /// The player's currencies and progress as change items, the values as they stand.
        /// </summary>
        public List<ChangeItem> Properties()
        {
            List<ChangeItem> items = new List<ChangeItem>();
            items.Add(new ChangeItem { type = CHANGETYPE.GOLD, num = Gold });
            items.Add(new ChangeItem { type = CHANGETYPE.GEMS, num = Gems });
            items.Add(new ChangeItem { type = CHANGETYPE.EXP, num = Exp });
            items.Add(new ChangeItem { type = CHANGETYPE.TROPHY, num = Trophy });
            items.Add(new ChangeItem { type = CHANGETYPE.LEVEL, num = Level });
            items.Add(new ChangeItem { type = CHANGETYPE.ARENA, num = Arena });
            return items;
        }

        public List<KeyValueStruct> KeyValueList()
        {
            List<KeyValueStruct> list = new List<KeyValueStruct>();
            foreach (KeyValuePair<int, int> pair in KeyValues)
            {
                list.Add(new KeyValueStruct { key = pair.Key, value = pair.Value });
            }
            return list;
        }
    }
}
