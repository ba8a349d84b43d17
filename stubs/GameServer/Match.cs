// Stand-in for the game server: one battle on the gate, which drives it (the clients move and fight units
// only on its messages). Two sides, each a player or the bot (which plays nothing); their hands and
// energy, six towers and the deployed units, each of which hits the enemy tower of its lane. Server
// coordinates: 1000 a grid cell of the 18 x 32 map, side 1 at the low z. A timer thread runs the clock
// under the server's lock.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DortaZo;

namespace GameServer
{
    public class Match
    {
        /// <summary>Seconds from the match request to GAME_START.</summary>
        public const double MatchingSeconds = 1.5;

        /// <summary>Seconds from READY before a finish is sent: the client drops an end that comes during its intro.</summary>
        public const double MinSeconds = 5;

        public class Side
        {
            /// <summary>null: the bot.</summary>
            public Player Player;
            public GameChaData Info;
            /// <summary>The 4 cards in hand (TD_Cards ids), then the rest of the deck in order.</summary>
            public List<int> Hand, Queue;
            public double Energy;
            public int Crowns;
            public bool Ready;
        }

        public class Unit
        {
            public GameMonstData Data;
            public TD_UnitData Row;
            public double NextHit;
        }

        public readonly Side[] Sides;
        public readonly List<GameTowerData> Towers = new List<GameTowerData>();
        public readonly List<Unit> Units = new List<Unit>();
        /// <summary>Battle type: 1 PVP, 2 a guild's friendly battle (BattleEndType).</summary>
        public readonly int Type;
        public readonly int MapLevel;
        /// <summary>The clock's length in ms (game_timelen_normal_ty_1); a test may shorten it before READY.</summary>
        public int Countdown;
        public bool Started, Finished;
        /// <summary>Seconds on the match's watch when the clock started (all players READY); -1 before.</summary>
        public double ReadyAt = -1;
        /// <summary>Told the fighters at the end (a guild's friendly battle keeps its result).</summary>
        public Action<List<RecordUserData>> OnFinish;

        private readonly Server _server;
        private readonly Stopwatch _watch = Stopwatch.StartNew();
        private readonly System.Threading.Timer _timer;
        private readonly int _powerIncTime;
        private int _lastId;
        private double _lastTick;

        /// <summary>
        /// A battle of the player (side 1) against the bot (side 2), with the player's deck, hero and level,
        /// in the player's arena; GAME_START follows after the matching delay.
        /// </summary>
        public static Match AgainstBot(Server server, Player player)
        {
            GameChaData bot = Character(player, 2);
            bot.userid = 0;
            bot.name = "Bot";
            return new Match(server, 1, player.Arena, new[] { new Side { Player = player, Info = player.Guild == null ? Character(player, 1) : player.Guild.Fighter(player, 1) }, new Side { Info = bot } });
        }

        public Match(Server server, int type, int mapLevel, Side[] sides)
        {
            Tables tables = Tables.Instance;
            _server = server;
            Type = type;
            MapLevel = mapLevel;
            Sides = sides;
            Countdown = (int)tables.Config("game_timelen_normal_ty_1");
            _powerIncTime = (int)tables.Config("Game_Mana_Regen");
            foreach (Side side in sides)
            {
                side.Info.power = (int)tables.Config("Game_Starting_Mana");
                side.Energy = side.Info.power;
                side.Hand = side.Info.cards.GetRange(0, Math.Min(4, side.Info.cards.Count));
                side.Queue = side.Info.cards.GetRange(side.Hand.Count, side.Info.cards.Count - side.Hand.Count);
                // The towers of the hero's place in the level row: king, then arena (TD_Level HeroTowerId).
                string[] towers = tables.Level(side.Info.lv).HeroTowerId.Split(':');
                int king = int.Parse(towers[2 * side.Info.heroid - 2]), arena = int.Parse(towers[2 * side.Info.heroid - 1]);
                bool low = side.Info.side == 1;
                AddTower(side.Info.side, king, 9000, low ? 3000 : 29000, 3);
                AddTower(side.Info.side, arena, 3500, low ? 6500 : 25500, 1);
                AddTower(side.Info.side, arena, 14500, low ? 6500 : 25500, 2);
            }
            foreach (Side side in sides)
            {
                if (side.Player != null)
                {
                    side.Player.Match = this;
                }
            }
            _timer = new System.Threading.Timer(Tick, null, 100, 100);
        }

        /// <summary>
        /// A player as a battle character: id, name, level, the current deck's hero and cards (the table ids
        /// of the player's cards at their levels).
        /// </summary>
        public static GameChaData Character(Player player, int side)
        {
            GameChaData info = new GameChaData { userid = player.PId, side = side, name = player.Name, lv = player.Level, heroid = player.DeckHeroes[player.Deck - 1] };
            foreach (int group in player.Decks[player.Deck - 1])
            {
                info.cards.Add(player.Cards.Find(card => card.cardId == group).cardTId);
            }
            return info;
        }

        private void AddTower(int side, int tbid, int x, int y, int mask)
        {
            int hp = Tables.Instance.Unit(tbid).HP;
            Towers.Add(new GameTowerData { id = ++_lastId, tbid = tbid, side = side, x = x, y = y, maxhp = hp, hp = hp, mask = mask });
        }

        private double Now
        {
            get { return _watch.Elapsed.TotalSeconds; }
        }

        private void Send(MsgCmdDef id, object message)
        {
            foreach (Side side in Sides)
            {
                if (side.Player != null)
                {
                    side.Player.Push(id, message);
                }
            }
        }

        /// <summary>
        /// Drops a match that has not started (CANCEL_TEAM).
        /// </summary>
        public void Cancel()
        {
            if (!Started)
            {
                End();
            }
        }

        public void Ready(Player player)
        {
            Side mine = Array.Find(Sides, side => side.Player == player);
            if (!Started || ReadyAt >= 0 || mine == null)
            {
                return;
            }
            mine.Ready = true;
            if (Array.TrueForAll(Sides, side => side.Player == null || side.Ready))
            {
                ReadyAt = _lastTick = Now;
                S2CGameReadyData ready = new S2CGameReadyData { countdown = Countdown };
                foreach (Side side in Sides)
                {
                    ready.power.Add(side.Info.power);
                }
                Send(MsgCmdDef.MSGID_S2C_GAME_READY, ready);
            }
        }

        /// <summary>
        /// PUT_ITEM: a card of the hand that the energy pays for goes to the back of the deck, the next card
        /// comes into the hand, and one unit a SummonPos point stands at the drop point (mirrored for side 2).
        /// The result (1 played, 0 refused) goes back with the energy left.
        /// </summary>
        public void Put(Player player, C2SGameUseItemData put)
        {
            Side side = Array.Find(Sides, s => s.Player == player);
            if (side == null || ReadyAt < 0 || Finished)
            {
                return;
            }
            TD_CardsData card = Tables.Instance.Card(put.itemid);
            bool played = card != null && side.Hand.Contains(put.itemid) && side.Energy >= card.Cost;
            if (played)
            {
                side.Energy -= card.Cost;
                if (side.Player != null)
                {
                    side.Player.CardsPlayed[put.itemid] = side.Player.CardsPlayed.GetValueOrDefault(put.itemid) + 1;
                }
                side.Hand.Remove(put.itemid);
                side.Queue.Add(put.itemid);
                side.Hand.Add(side.Queue[0]);
                side.Queue.RemoveAt(0);
            }
            Send(MsgCmdDef.MSGID_S2C_GAME_PUT_RES, new S2CGameUseItemResult { side = side.Info.side, itemid = put.itemid, result = played ? 1 : 0, cliidx = put.cliidx, curpower = (int)side.Energy });
            if (!played)
            {
                return;
            }
            TD_UnitData row = Tables.Instance.Unit(card.SummonId);
            S2CGameCreateNewItem add = new S2CGameCreateNewItem();
            int mirror = side.Info.side == 1 ? 1 : -1;
            foreach (string point in string.IsNullOrEmpty(card.SummonPos) ? new[] { "0:0" } : card.SummonPos.Split(';'))
            {
                string[] sinCos = point.Split(':');
                GameMonstData unit = new GameMonstData
                {
                    id = ++_lastId, tbid = card.SummonId, side = side.Info.side, hp = row.HP, maxhp = row.HP, borntime = row.Borntime,
                    x = put.posx + mirror * (int)(float.Parse(sinCos[1]) * card.SummonRadiu),
                    y = put.posy + mirror * (int)(float.Parse(sinCos[0]) * card.SummonRadiu),
                };
                Units.Add(new Unit { Data = unit, Row = row, NextHit = Now + (row.Borntime + row.SkillCd1) / 1000.0 });
                add.monsts.Add(unit);
            }
            Send(MsgCmdDef.MSGID_S2C_GAME_ADD_ITEM, add);
        }

        /// <summary>
        /// A chat face goes to the other side; the bot answers with the same face.
        /// </summary>
        public void Chat(Player player, int face)
        {
            foreach (Side side in Sides)
            {
                if (side.Player != player)
                {
                    (side.Player ?? player).Push(MsgCmdDef.MSGID_S2C_GAME_FACIAL_CHAT, new S2CGameUserFacialChat { id = face });
                }
            }
        }

        private void Tick(object state)
        {
            lock (_server)
            {
                if (Finished)
                {
                    return;
                }
                double now = Now;
                if (!Started)
                {
                    if (now >= MatchingSeconds)
                    {
                        Start();
                    }
                    return;
                }
                if (ReadyAt < 0)
                {
                    return;
                }
                // One energy each powerinctime, at most 10.
                foreach (Side side in Sides)
                {
                    side.Energy = Math.Min(10, side.Energy + (now - _lastTick) * 1000 / _powerIncTime);
                }
                _lastTick = now;
                foreach (Unit unit in Units)
                {
                    while (unit.NextHit <= now)
                    {
                        unit.NextHit += Math.Max(unit.Row.SkillCd1, 100) / 1000.0;
                        Hit(unit);
                    }
                }
                bool kingDown = Array.Exists(Sides, side => side.Crowns == 3);
                if (now - ReadyAt >= MinSeconds && (kingDown || now - ReadyAt >= Countdown / 1000.0))
                {
                    Finish();
                }
            }
        }

        private void Start()
        {
            Started = true;
            Send(MsgCmdDef.MSGID_S2C_GAME_START, Snapshot());
        }

        /// <summary>
        /// GAME_START as the battle stands: each side's energy and its cards from the hand on, the towers
        /// and units there are, the clock's time left. A client that comes back into the battle gets it again.
        /// </summary>
        public S2CGameStartData Snapshot()
        {
            S2CGameStartData start = new S2CGameStartData { maplv = MapLevel, type = Type, countdown = ReadyAt < 0 ? Countdown : Countdown - (int)((Now - ReadyAt) * 1000), powerinctime = _powerIncTime };
            foreach (Side side in Sides)
            {
                GameChaData info = ProtoBuf.Serializer.DeepClone(side.Info);
                info.power = (int)side.Energy;
                info.cards.Clear();
                info.cards.AddRange(side.Hand);
                info.cards.AddRange(side.Queue);
                start.chars.Add(info);
            }
            start.towers.AddRange(Towers);
            start.monsts.AddRange(Units.ConvertAll(unit => unit.Data));
            return start;
        }

        /// <summary>
        /// A unit's hit on the enemy tower of its lane (x &lt; 9000 the left one, mask 1), or on the king (mask
        /// 3) once that one has fallen; a tower at 0 hp is removed and counts as a crown, the king as three.
        /// </summary>
        private void Hit(Unit unit)
        {
            int lane = unit.Data.x < 9000 ? 1 : 2;
            GameTowerData target = Towers.Find(t => t.side != unit.Data.side && t.mask == lane) ?? Towers.Find(t => t.side != unit.Data.side && t.mask == 3);
            if (target == null)
            {
                return;
            }
            int harm = Math.Min(unit.Row.Damage, target.hp);
            target.hp -= harm;
            S2CGameMakeHarm hit = new S2CGameMakeHarm { atkid = unit.Data.id, type = 1, skillid = unit.Row.SkillId1 };
            hit.targets.Add(new GameObjData { id = target.id, type = 2, harm = harm, hp = target.hp });
            Send(MsgCmdDef.MSGID_S2C_GAME_MAKE_HARM, hit);
            if (target.hp > 0)
            {
                return;
            }
            Towers.Remove(target);
            S2CGameDelItem del = new S2CGameDelItem();
            del.id.Add(target.id);
            del.type.Add(2);
            Send(MsgCmdDef.MSGID_S2C_GAME_DEL_ITEM, del);
            Side winner = Array.Find(Sides, side => side.Info.side == unit.Data.side);
            winner.Crowns = target.mask == 3 ? 3 : winner.Crowns + 1;
        }

        /// <summary>
        /// The end: each player's side wins (1), draws (0) or loses (-1) by crowns, takes the result into
        /// the player's state (a friendly battle's changes nothing) and gets GAME_FINISH.
        /// </summary>
        private void Finish()
        {
            List<RecordUserData> fighters = new List<RecordUserData>();
            foreach (Side side in Sides)
            {
                fighters.Add(Fighter(side));
            }
            foreach (Side side in Sides)
            {
                if (side.Player != null)
                {
                    Side enemy = Array.Find(Sides, s => s != side);
                    int win = Math.Sign(side.Crowns - enemy.Crowns);
                    S2CGameFinish finish = Type == 2 ? new S2CGameFinish { win = win, getstar = side.Crowns, losestar = enemy.Crowns, arenaLevel = side.Player.Arena }
                        : side.Player.FinishBattle(win, side.Crowns, enemy.Crowns, fighters);
                    side.Player.Push(MsgCmdDef.MSGID_S2C_GAME_FINISH, finish);
                }
            }
            if (OnFinish != null)
            {
                OnFinish(fighters);
            }
            End();
        }

        public static RecordUserData Fighter(Side side)
        {
            RecordUserData fighter = new RecordUserData
            {
                userid = side.Info.userid, uname = side.Info.name, lv = side.Info.lv, winstar = side.Crowns,
                tropy = side.Player == null ? 0 : side.Player.Trophy, guildid = side.Info.guildid, guildname = side.Info.guildname, guildicon = side.Info.guildicon,
            };
            fighter.cards.AddRange(side.Info.cards);
            if (side.Player == null)
            {
                fighter.npcext = new RecordNpcExtData { heroid = side.Info.heroid, cartnum = side.Info.cards.Count };
            }
            return fighter;
        }

        private void End()
        {
            Finished = true;
            _timer.Dispose();
            foreach (Side side in Sides)
            {
                if (side.Player != null && side.Player.Match == this)
                {
                    side.Player.Match = null;
                }
            }
        }
    }
}
