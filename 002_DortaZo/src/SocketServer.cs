/*
 * Runs a loopback TCP server on port 8887 that answers each received packet with a fixed token
 * packet. Start binds and listens, then starts a background thread that accepts clients. Each
 * accepted socket gets its own background thread running ReceiveMessage, and the newest one is
 * also stored in CSocket for the static test senders. A packet is a 4-byte header (big-endian
 * length, then message id) followed by a protobuf body. SendToken, SendErrorToken and
 * SendErrorToken2 build the full, header-only and body-only forms, and all of them send through
 * SendMessage, which closes the client socket when sending throws.
 */
using DortaZo;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using UnityEngine;

public class SocketServer : Singleton<SocketServer> 
{
    /// <summary>
    /// Listening socket created by Start, used by the accept thread and released by Close.
    /// </summary>
    static Socket SeverSocket;

    /// <summary>
    /// Most recently accepted client; each new connection replaces it. It is null until a client
    /// connects, and in that case the two error senders fail inside SendMessage and only log the
    /// exception.
    /// </summary>
    static Socket CSocket;
    public SocketServer()
    {
        
    }

    public void Start()
    {
        // Bound to loopback only, so only local processes can connect, and clients must use this
        // same port.
        IPEndPoint ie = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 8887);
        
        SeverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        SeverSocket.Bind(ie);
        // Up to 10 pending connections can queue before Accept takes them.
        SeverSocket.Listen(10);
        GameLog.Log(GameLog.GameLogType.Thunder, "SocketServer Start() ===================================");
        Thread listenThread = new Thread(ListenClientConnect);
        // Background threads do not keep the process alive once the foreground threads exit.
        listenThread.IsBackground = true;
        listenThread.Start();
    }

    public void Close()
    {
        // The helper acts only on a socket that reports Connected, and a listening socket does
        // not. The explicit Close below is what releases the listener, which makes the blocked
        // Accept throw and ends the accept thread.
        Close(SeverSocket);
        if (SeverSocket != null)
        {
            SeverSocket.Close();
        }
    }

    static void ListenClientConnect()
    {
        try
        {
            // Loops until Accept throws, for example after Close; the exception is logged and the
            // thread ends.
            while (true)
            {
                Socket clientSocket = SeverSocket.Accept();
                GameLog.Log(GameLog.GameLogType.Thunder, "SocketServer ListenClientConnect() ");
                CSocket = clientSocket;
                Thread receiveMsg = new Thread(ReceiveMessage);
                receiveMsg.IsBackground = true;
                // The accepted socket is passed as the thread argument, so each receive loop works
                // on its own client.
                receiveMsg.Start(clientSocket);
            }
        }
        catch (Exception ex)
        {
            GameLog.LogError(GameLog.GameLogType.Thunder, "Server ListenClientConnect() " + ex.Message);
        }
    }

    static void ReceiveMessage(object clientSocket)
    {
        // Each Receive is treated as one packet that starts at index 0 of this 1024-byte buffer.
        byte[] recvdata = new byte[1024];
        Socket MyClientSocket = (Socket)clientSocket;
        try
        {
            while (MyClientSocket.Connected)
            {
                int readLength = MyClientSocket.Receive(recvdata);
                // A Receive of 0 bytes means the peer closed its side, so the socket is shut down
                // and the loop ends.
                if (readLength <= 0)
                {
                    Close(MyClientSocket);
                    break;
                }

                //前4个字节是数据头
                //前2个字节是包长
                short pkgLen1 = (short)((recvdata[0] << 8) + recvdata[1]);
                //再过2个字节是协议id
                short protoId = (short)((recvdata[2] << 8) + recvdata[3]);
                // Header bytes are read high byte first: bytes 0x00 0x0E give pkgLen1 = 14, which
                // is the order ReverseBytes produces on the sending side.
                GameLog.Log(GameLog.GameLogType.Thunder, "Server ReceiveMessage() head=" + pkgLen1 + " id=" + protoId);
                //proto对象
                DortaZo.C2STokenData data2 = ProtobufHelper.Deserialize<DortaZo.C2STokenData>(recvdata, readLength - 4, 0 + 4);
                // The body handed to the deserializer is the readLength - 4 bytes after the
                // header. Its token is only measured for the log, and the reply is the same fixed
                // token whatever arrived.
                GameLog.Log(GameLog.GameLogType.Thunder, "Server ReceiveMessage() TokenData token length=" + (data2 == null || data2.token == null ? 0 : data2.token.Length));
                SendToken(MyClientSocket);
                GameLog.Log(GameLog.GameLogType.Thunder, string.Format("-----------------Server 接收客户端{0}消息{1}", MyClientSocket.RemoteEndPoint.ToString(), readLength));
            }
        }
        catch (Exception ex)
        {
            // Any receive or parse exception, such as a connection reset, is logged and closes
            // this client, and the thread ends.
            GameLog.LogError(GameLog.GameLogType.Thunder, "Server ReceiveMessage() " + ex.Message);
            Close(MyClientSocket);
        }
    }

    /// <summary>
    /// Builds a complete reply. The 2-byte length equals the body length plus the 4 header bytes,
    /// the 2-byte id is MSGID_TOKEN_REG, and both go high byte first before the protobuf body of
    /// token "1". For a 3-byte body, len = 7 and the first two bytes are 00 07.
    /// </summary>
    static void SendToken(Socket clientSocket)
    {
        System.UInt16 len = 0;
        System.UInt16 head = Convert.ToUInt16(MsgCmdDef.MSGID_TOKEN_REG);
        DortaZo.C2STokenData data2 = new DortaZo.C2STokenData();
        data2.token = "1";
        byte[] curdata = ProtobufHelper.Serialize(data2);

        len = Convert.ToUInt16(curdata.Length + 4);
        // ReverseBytes swaps the two bytes so that BitConverter, which writes in machine byte
        // order, emits them high byte first on a little-endian machine.
        byte[] headByte = System.BitConverter.GetBytes(ReverseBytes(len));
        byte[] idByte = System.BitConverter.GetBytes(ReverseBytes(head));
        GameLog.Log(GameLog.GameLogType.Thunder, "Server SendToken() TokenData len=" + headByte.Length + " headByte=" + ReverseBytes(len) + " headByte[0]=" + headByte[0] + " headByte[1]=" + headByte[1]);
        GameLog.Log(GameLog.GameLogType.Thunder, "Server SendToken() TokenData len=" + idByte.Length + " id=" + ReverseBytes(head) + " idByte[0]=" + idByte[0] + " idByte[1]=" + idByte[1]);
        List<byte> list = new List<byte>();
        list.AddRange(headByte);
        list.AddRange(idByte);
        list.AddRange(curdata);
        SendMessage(clientSocket, list.ToArray());
    }
    /// <summary>
    /// Sends only the 4-byte header. Its length still counts the serialized body, so the receiver
    /// is told to expect body bytes that never arrive.
    /// </summary>
    public static void SendErrorToken()
    {
        System.UInt16 len = 0;
        System.UInt16 head = Convert.ToUInt16(MsgCmdDef.MSGID_TOKEN_REG);
        DortaZo.C2STokenData data2 = new DortaZo.C2STokenData();
        data2.token = "1";
        byte[] curdata = ProtobufHelper.Serialize(data2);

        len = Convert.ToUInt16(curdata.Length + 4);
        byte[] headByte = System.BitConverter.GetBytes(ReverseBytes(len));
        byte[] idByte = System.BitConverter.GetBytes(ReverseBytes(head));
        GameLog.Log(GameLog.GameLogType.Thunder, "Server SendToken() TokenData len=" + headByte.Length + " headByte=" + ReverseBytes(len) + " headByte[0]=" + headByte[0] + " headByte[1]=" + headByte[1]);
        GameLog.Log(GameLog.GameLogType.Thunder, "Server SendToken() TokenData len=" + idByte.Length + " id=" + ReverseBytes(head) + " idByte[0]=" + idByte[0] + " idByte[1]=" + idByte[1]);
        List<byte> list = new List<byte>();
        list.AddRange(headByte);
        list.AddRange(idByte);
        SendMessage(CSocket, list.ToArray());
    }
    /// <summary>
    /// 只发送包体不带数据头 测试发送包错误
    /// </summary>
    public static void SendErrorToken2()
    {
        System.UInt16 len = 0;
        System.UInt16 head = Convert.ToUInt16(MsgCmdDef.MSGID_TOKEN_REG);
        DortaZo.C2STokenData data2 = new DortaZo.C2STokenData();
        data2.token = "1";
        byte[] curdata = ProtobufHelper.Serialize(data2);

        len = Convert.ToUInt16(curdata.Length + 4);
        byte[] headByte = System.BitConverter.GetBytes(ReverseBytes(len));
        byte[] idByte = System.BitConverter.GetBytes(ReverseBytes(head));
        GameLog.Log(GameLog.GameLogType.Thunder, "Server SendToken() TokenData len=" + headByte.Length + " headByte=" + ReverseBytes(len) + " headByte[0]=" + headByte[0] + " headByte[1]=" + headByte[1]);
        GameLog.Log(GameLog.GameLogType.Thunder, "Server SendToken() TokenData len=" + idByte.Length + " id=" + ReverseBytes(head) + " idByte[0]=" + idByte[0] + " idByte[1]=" + idByte[1]);
        List<byte> list = new List<byte>();
        // Only the body goes out, so the receiver reads its first four bytes as the length and the
        // id.
        list.AddRange(curdata);
        SendMessage(CSocket, list.ToArray());
    }

    /// <summary>
    /// 服务器发送消息
    /// </summary>
    /// <param name="clientSocket">客户端socket</param>
    /// <param name="data">消息</param>
    public static void SendMessage(Socket clientSocket, byte[] data)
    {
        //在用这个socket进行交互的时候偶尔会发生10053（已建立的连接被主机上的软件终止）或
        //10054（已建立的连接被对方重置）异常，
        //这是由于对方在没有调用socket.Shutdown()方法就把自己的socket释放掉，这个时候就会有异常了。
        try
        {
            clientSocket.Send(data, 0, data.Length, 0);
            // The raw packet, header included, is decoded as UTF-8 only to produce log text.
            GameLog.Log(GameLog.GameLogType.Thunder, string.Format("Server 服务器发送消息:{0}", Encoding.UTF8.GetString(data)));
        }
        catch (Exception ex)
        {
            GameLog.LogError(GameLog.GameLogType.Thunder, string.Format("Server 服务器发送异常信息：{0}", ex.Message));
            Close(clientSocket);
        }
    }
    /// <summary>
    /// 数据头协议没有跟c++ 统一  这里只反转了符合发包GM 协议的发包格式
    /// 统一需修改此方法
    /// </summary>
    static System.UInt16 ReverseBytes(System.UInt16 value)
    {
        // Swaps the high and low bytes: 0x000A becomes 0x0A00, and 0x1234 becomes 0x3412.
        return (System.UInt16)((value & 0xFFU) << 8 | (value & 0xFF00U) >> 8);
    }

    /// <summary>
    /// Shuts down both directions before closing, and does nothing for null or for a socket that
    /// does not report Connected.
    /// </summary>
    static void Close(Socket socket)
    {
        if (socket != null && socket.Connected)
        {
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }
    }
}
