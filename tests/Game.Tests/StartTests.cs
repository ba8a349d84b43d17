using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// A port p with p + 1 free as well, for the server's HTTP and gate.
    /// </summary>
    private static int FreePortPair()
    {
        while (true)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            try
            {
                TcpListener next = new TcpListener(IPAddress.Loopback, port + 1);
                next.Start();
                next.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
    }

    private static bool RunUntil(Func<bool> condition)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(30);
        while (!condition())
        {
            if (DateTime.UtcNow > end)
            {
                return false;
            }
            PlayerLoop.RunFrame();
            Thread.Sleep(2);
        }
        return true;
    }

    [Fact]
    public void StartLogsInAndTheLobbyShowsThePlayersDataFromTheServer()
    {
        GameServer.Server server = GameServer.Server.Start(FreePortPair());
        try
        {
            Config.Instance.HTTPServerURL = Config.Instance.VersionsHTTPURL = "http://127.0.0.1:" + server.HttpPort + "/";
            Scene.Load();
            Assert.True(RunUntil(() => Program.FindActive("_loginBtn") != null));
            Program.Run("input _accountInput tester");
            Program.Run("click _loginBtn");

            Assert.True(RunUntil(() => GameLogic.LogicState == GameState.Lobby && Program.FindActive("_goldLabel") != null));
            GameServer.Player player = server.GetPlayer("token-tester");
            Assert.Equal("tester", Program.FindActive("_nameLabel").GetComponent<UILabel>().text);
            Assert.Equal(player.Gold.ToString(), Program.FindActive("_goldLabel").GetComponent<UILabel>().text);
            Assert.Equal(player.Gems.ToString(), Program.FindActive("_gemsLabel").GetComponent<UILabel>().text);
            Assert.Equal(player.Level.ToString(), Program.FindActive("_levelLabel").GetComponent<UILabel>().text);
        }
        finally
        {
            server.Stop();
        }
    }
}
