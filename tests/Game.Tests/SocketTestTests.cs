using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class SocketTestTests
{
    [Fact]
    public void ServerSendsHeaderAndServerSend2ItsBodyReachTheClientAsOnePacketWhoseIdItPrints()
    {
        Session.EnsureLobby();
        const string printed = "ProtocolAPI has no APIMethod MSGID_TOKEN_REG!";
        TextWriter old = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(writer));
        Func<int> packets = () => Regex.Matches(writer.ToString(), printed).Count;
        // Game time stands still, so the lobby's heartbeat (which the tool's server would answer too) goes
        // out, if due, in this frame, to the gate.
        Time.timeScale = 0f;
        PlayerLoop.RunFrame();
        try
        {
            // Connect joins the client to the tool's server, which answers its token registration with a
            // packet of that id.
            Program.Run("add SocketTest SocketTest");
            PlayerLoop.RunFrame();
            Program.Run("click Connect");
            Assert.True(Session.RunUntil(() => packets() == 1));
            Program.Run("click ServerSend");
            PlayerLoop.RunFrame();
            Thread.Sleep(200);
            PlayerLoop.RunFrame();
            Assert.Equal(1, packets());
            Program.Run("click ServerSend2");
            Assert.True(Session.RunUntil(() => packets() == 2));
            UnityEngine.Object.Destroy(Program.FindActive("SocketTest"));
            PlayerLoop.RunFrame();
        }
        finally
        {
            Time.timeScale = 1f;
            Console.SetOut(old);
        }
        // The lobby's socket goes back to the gate.
        SocketClient.Instance.AsynConnect(new IPEndPoint(IPAddress.Loopback, Session.Server.GatePort));
        Assert.True(Session.RunUntil(() => SocketClient.IfToken));
    }
}
