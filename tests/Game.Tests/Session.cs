using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The one game that the tests share (the engine stand-in has one scene): the server stand-in on a free
/// loopback port pair, and the client started from GameLogic as the Launcher starts it, logged in once.
/// Each test starts from the lobby and leaves the game there.
/// </summary>
public static class Session
{
    public const string Account = "tester";

    private static GameServer.Server _server;
    private static bool _started;

    /// <summary>
    /// Whether the game's first lobby opened the daily quests by itself.
    /// </summary>
    public static bool QuestsOpenedFirst;

    public static GameServer.Server Server
    {
        get
        {
            if (_server == null)
            {
                _server = GameServer.Server.Start(FreePortPair());
                Config.Instance.HTTPServerURL = Config.Instance.VersionsHTTPURL = "http://127.0.0.1:" + _server.HttpPort + "/";
            }
            return _server;
        }
    }

    /// <summary>
    /// The tester's state on the server.
    /// </summary>
    public static GameServer.Player Player
    {
        get { return Server.GetPlayer("token-" + Account); }
    }

    /// <summary>
    /// Starts the game and logs in the first time; later, runs until the lobby is back.
    /// </summary>
    public static void EnsureLobby()
    {
        if (!_started)
        {
            _started = true;
            GameServer.Server server = Server;
            Scene.Load();
            LogIn();
            QuestsOpenedFirst = RunUntil(() => GameLogic.LogicState == GameState.Lobby && Program.FindActive("QusetBoard(Clone)") != null);
        }
        Assert.True(RunUntil(() => GameLogic.LogicState == GameState.Lobby && Program.FindActive("_goldLabel") != null));
    }

    /// <summary>
    /// Logs in (as the tester unless another account is named) once the login board shows (after the start,
    /// or after the game went back to login).
    /// </summary>
    public static void LogIn(string account = Account)
    {
        Assert.True(RunUntil(() => Program.FindActive("_loginBtn") != null));
        Program.Run("input _accountInput " + account);
        Program.Run("click _loginBtn");
    }

    /// <summary>
    /// Runs frames until the condition holds (false after 30 seconds).
    /// </summary>
    public static bool RunUntil(Func<bool> condition)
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

    /// <summary>
    /// Runs a Launcher command, then frames until the condition holds.
    /// </summary>
    public static void Do(string command, Func<bool> until)
    {
        Program.Run(command);
        Assert.True(RunUntil(until), "after: " + command);
    }

    /// <summary>
    /// The text of the first active label so named.
    /// </summary>
    public static string Text(string name)
    {
        GameObject found = Program.FindActive(name);
        return found == null ? null : found.GetComponent<UILabel>().text;
    }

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
}
