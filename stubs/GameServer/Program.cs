// Stand-in for the game server: the console program. Usage: GameServer [PORT] [tutorial] (HTTP on PORT,
// the battle gate on PORT + 1, both on 127.0.0.1 only; "tutorial": new players start with the tutorial on).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8410;
            Server server = Server.Start(port);
            server.Tutorial = Array.IndexOf(args, "tutorial") > 0;
            Console.WriteLine("Game server stand-in: HTTP on 127.0.0.1:" + server.HttpPort + ", gate on 127.0.0.1:" + server.GatePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
