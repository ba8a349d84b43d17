/*
 * Keeps one TCP connection to the gate. AsynConnect saves the endpoint and token and calls
 * ClientConnect, which opens a fresh socket asynchronously; EndConnect then starts a background
 * receive thread and sends the token registration. The receive thread cuts the byte stream into
 * whole packets through SocketData and queues them, and Update on the main thread drains the queue
 * and dispatches each packet to ProtocolAPI by message id. _socketLock guards _socket and
 * _connecting between the main thread and the connect callback, and the queue is locked on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using DortaZo;

/// <summary>
/// 与网关的TCP连接（战斗、组队、公会）。登录回包给出网关地址后AsynConnect连接并注册Token；
/// 收包在后台线程，整包放进队列，由主线程的Update按协议号交给ProtocolAPI。
/// 发包失败时SocketWrite调用ClientConnect(true)重连，主动Close之后不再重连。
/// 包格式见SocketData。
/// </summary>
public class SocketClient : SingletonMonoBehaviour<SocketClient>
{
    /// <summary>
    /// 主动关闭（或还没有连接过）时为true，此时不重连
    /// </summary>
    public static bool IsClose = true;

    /// <summary>
    /// 服务器已回应本次连接的Token注册（MSGID_TOKEN_RESPONSE）
    /// </summary>
    public static bool IfToken = false;

    /// <summary>
    /// The current connection; ClientConnect replaces it and CloseSocket sets it to null.
    /// EndConnect compares the socket it finished against this field to tell whether that attempt
    /// is still current.
    /// </summary>
    private Socket _socket;
    /// <summary>
    /// Null until the first AsynConnect, and ClientConnect does nothing while it is null.
    /// </summary>
    private IPEndPoint _endPoint;
    private string _token;
    /// <summary>
    /// True from BeginConnect until EndConnect runs, so overlapping calls to ClientConnect start no
    /// second attempt.
    /// </summary>
    private bool _connecting = false;
    private readonly object _socketLock = new object();
    /// <summary>
    /// Whole packets (header plus body) passed from the receive thread to Update; the queue object
    /// itself serves as its lock.
    /// </summary>
    private readonly Queue<byte[]> _receiveQueue = new Queue<byte[]>();

    #region 连接
    /// <summary>
    /// 连接网关；地址保存下来供重连使用
    /// </summary>
    public void AsynConnect(IPEndPoint endPoint)
    {
        _endPoint = endPoint;
        // The token is read here on the main thread; reconnects from send callbacks reuse it.
        _token = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.Token_S);
        // Cleared before ClientConnect, which returns at once while IsClose is true.
        IsClose = false;
        ClientConnect(false);
    }

    /// <summary>
    /// 断开旧连接后重新连接；正在连接中或已主动关闭时什么都不做
    /// </summary>
    public void ClientConnect(bool isReconnect)
    {
        lock (_socketLock)
        {
            if (IsClose || _endPoint == null || _connecting)
            {
                return;
            }
            GameLog.Log(GameLog.GameLogType.Thunder, "SocketClient ClientConnect() " + _endPoint + " isReconnect=" + isReconnect);
            // CloseSocket runs under the lock held here; closing the old socket also ends its
            // receive thread.
            CloseSocket();
            // Each new connection must register its token again, so the flag stays false until the
            // server replies.
            IfToken = false;
            _connecting = true;
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // The new socket is passed as the state so EndConnect knows which attempt finished
            // even if _socket has changed meanwhile.
            _socket.BeginConnect(_endPoint, EndConnect, _socket);
        }
    }

    /// <summary>
    /// Connect callback, possibly on a thread other than the main one. A failed EndConnect is only
    /// logged; the check below then finds the socket not connected and stops.
    /// </summary>
    void EndConnect(IAsyncResult iar)
    {
        Socket socket = (Socket)iar.AsyncState;
        try
        {
            socket.EndConnect(iar);
        }
        catch (Exception ex)
        {
            GameLog.LogError(GameLog.GameLogType.Thunder, "SocketClient EndConnect() " + ex.Message);
        }
        lock (_socketLock)
        {
            _connecting = false;
            // A failed connect waits for the next send to try again. A Close, or a newer
            // connection, while this one was pending leaves this socket unused.
            if (socket != _socket || !SocketBase.IsConnected(socket))
            {
                return;
            }
        }
        // A background thread does not keep the process alive; it gets this socket rather than the
        // field, so a later reconnect does not redirect it.
        Thread receiveThread = new Thread(ReceiveMessage);
        receiveThread.IsBackground = true;
        receiveThread.Start(socket);
        C2STokenData data = new C2STokenData();
        data.token = _token;
        // Written to the local socket, since _socket may already point to a newer attempt once the
        // lock is released.
        SocketWrite.WriteSockeData<C2STokenData>(socket, MsgCmdDef.MSGID_TOKEN_REG, data);
    }

    /// <summary>
    /// 主动关闭：不再重连，丢掉还没处理的包
    /// </summary>
    public void Close()
    {
        // Set before taking the lock, so any ClientConnect that enters the lock afterwards returns
        // at once.
        IsClose = true;
        IfToken = false;
        lock (_socketLock)
        {
            CloseSocket();
        }
        lock (_receiveQueue)
        {
            _receiveQueue.Clear();
        }
    }

    /// <summary>
    /// Both callers hold _socketLock. Shutdown is tried only on a connected socket, Close runs
    /// either way, and clearing the field lets ClientConnect build a new socket.
    /// </summary>
    void CloseSocket()
    {
        if (_socket != null)
        {
            try
            {
                if (_socket.Connected)
                {
                    _socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (SocketException ex)
            {
                // The gate may already have dropped the connection; the socket is closed anyway.
                GameLog.Log(GameLog.GameLogType.Thunder, "SocketClient CloseSocket() " + ex.Message);
            }
            _socket.Close();
            _socket = null;
        }
    }

    /// <summary>
    /// Destroying the object, including through DelInstance, closes the connection and stops
    /// reconnects.
    /// </summary>
    void OnDestroy()
    {
        Close();
    }
    #endregion

    #region 收包
    /// <summary>
    /// 后台线程：读到的字节按包长拆成整包放进队列，连接断开时结束
    /// </summary>
    void ReceiveMessage(object clientSocket)
    {
        // One SocketData per thread keeps the partial bytes of this connection only, so a new
        // connection starts with an empty buffer.
        SocketData sData = new SocketData();
        sData.EVNT = SocketData.EVENT.TCP_RECEIVE;
        sData.ClientSocket = (Socket)clientSocket;
        // Only the read chunk size; SocketData grows its own buffer for packets larger than this.
        byte[] buffer = new byte[1024];
        try
        {
            while (SocketBase.IsConnected(sData.ClientSocket))
            {
                // Blocks this thread until bytes arrive; closing the socket from another thread
                // makes Receive throw, which ends the loop.
                int readLength = sData.ClientSocket.Receive(buffer);
                // Receive returns 0 when the gate has closed the connection.
                if (readLength <= 0)
                {
                    break;
                }
                sData.AddReadData(buffer, readLength);
                byte[] packet;
                // One read may hold several packets or part of one: 10 bytes holding a 6-byte
                // packet and 4 bytes of the next queue one packet and keep 4 bytes. A bad length
                // makes GetReadPacket throw and ends the connection.
                while ((packet = sData.GetReadPacket()) != null)
                {
                    lock (_receiveQueue)
                    {
                        _receiveQueue.Enqueue(packet);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            GameLog.Log(GameLog.GameLogType.Thunder, "SocketClient ReceiveMessage() " + ex.Message);
        }
        // Closing marks the socket as not connected, so the next send reconnects.
        sData.ClientSocket.Close();
    }

    /// <summary>
    /// 主线程：按到达顺序把包交给ProtocolAPI，参数为整包、包体长度、包体起点
    /// </summary>
    void Update()
    {
        // Drains the whole queue each frame; the lock covers only the Dequeue, so handlers run
        // without holding up the receive thread.
        while (true)
        {
            byte[] packet;
            lock (_receiveQueue)
            {
                if (_receiveQueue.Count == 0)
                {
                    break;
                }
                packet = _receiveQueue.Dequeue();
            }
            // E.g. header 00 08 00 05 gives length 8 and id 5, and ProtocolAPI gets body length 4
            // starting at byte 4.
            MsgCmdDef msg = (MsgCmdDef)SocketData.ReadUInt16(packet, 2);
            ReflectManager.Invoke<ProtocolAPI>(msg, packet, packet.Length - SocketData.HeadLength, SocketData.HeadLength);
        }
    }
    #endregion

    #region 发包
    void Send(MsgCmdDef msg)
    {
        // A null body sends a header-only packet of HeadLength bytes.
        SocketWrite.WriteSockeData(_socket, msg, (byte[])null);
    }

    void Send<T>(MsgCmdDef msg, T data)
    {
        SocketWrite.WriteSockeData<T>(_socket, msg, data);
    }

    public void SendHeartbeat()
    {
        Send(MsgCmdDef.MSGID_C2S_HEART_TICK);
    }

    /// <summary>
    /// 开始匹配
    /// </summary>
    public void SendEnterTeam()
    {
        Send(MsgCmdDef.MSGID_C2S_ENTER_TEAM);
    }

    /// <summary>
    /// 取消匹配
    /// </summary>
    public void SendDelTeam()
    {
        Send(MsgCmdDef.MSGID_C2S_CANCEL_TEAM);
    }

    /// <summary>
    /// 战斗场景已加载完
    /// </summary>
    public void SendGameReady()
    {
        Send(MsgCmdDef.MSGID_C2S_GAME_USER_READY);
    }

    /// <summary>
    /// 出牌：pos为客户端坐标，转为服务器坐标发送；index为卡槽
    /// </summary>
    public void SendPutItem(int itemid, Vector3 pos, int index)
    {
        // The conversion takes this player's IfTransform flag as well as the position.
        Vector2 serverPos = SingletonMonoBehaviour<MapPositionManager>.Instance.WordPosToServerPos(pos, Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform);
        C2SGameUseItemData data = new C2SGameUseItemData();
        data.itemid = itemid;
        // Server coordinates are integers; Math.Round rounds halves to even, so 2.5 becomes 2 and
        // 3.5 becomes 4.
        data.posx = (int)Math.Round(serverPos.x);
        data.posy = (int)Math.Round(serverPos.y);
        data.cliidx = index;
        Send(MsgCmdDef.MSGID_C2S_GAME_PUT_ITEM, data);
    }

    /// <summary>
    /// 战斗表情/短语
    /// </summary>
    public void SendBattleChat(int id)
    {
        C2SGameUserFacialChat data = new C2SGameUserFacialChat();
        data.id = id;
        Send(MsgCmdDef.MSGID_C2S_GAME_FACIAL_CHAT, data);
    }

    /// <summary>
    /// 进入公会频道，回包MSGID_S2C_GUILD_ENTER
    /// </summary>
    public void Send_C2S_GuildEnter()
    {
        C2STokenData data = new C2STokenData();
        // Unlike the registration in EndConnect, this reads the token from GameMgr at send time.
        data.token = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.Token_S);
        Send(MsgCmdDef.MSGID_TOKEN_GUILD_REQ, data);
    }

    public void Send_C2S_GuildChat(string chatStr)
    {
        C2SGuildChat data = new C2SGuildChat();
        data.chatStr = chatStr;
        Send(MsgCmdDef.MSGID_C2S_GUILD_CHAT, data);
    }

    public void Send_C2S_RequestCard(int cardTId)
    {
        C2SGuildReqCard data = new C2SGuildReqCard();
        data.cardTId = cardTId;
        Send(MsgCmdDef.MSGID_C2S_GUILD_REQ_CARD, data);
    }

    public void Send_C2S_DonateCard(int index)
    {
        C2SGuildDonateCard data = new C2SGuildDonateCard();
        data.index = index;
        Send(MsgCmdDef.MSGID_C2S_GUILD_DONATE_CARD, data);
    }

    /// <summary>
    /// 同意入会申请
    /// </summary>
    public void Send_C2S_GuildAccept(int index)
    {
        C2SGuildAccept data = new C2SGuildAccept();
        data.index = index;
        Send(MsgCmdDef.MSGID_C2S_GUILD_RATIFY, data);
    }

    /// <summary>
    /// 拒绝入会申请
    /// </summary>
    public void Send_C2S_GuildReject(int index)
    {
        C2SGuildReject data = new C2SGuildReject();
        data.index = index;
        Send(MsgCmdDef.MSGID_C2S_GUILD_REFUSE, data);
    }

    /// <summary>
    /// 公会邮件
    /// </summary>
    public void Send_C2S_GuildMessage(string title, string content)
    {
        C2SGuildSendMessage data = new C2SGuildSendMessage();
        data.title = title;
        data.content = content;
        Send(MsgCmdDef.MSGID_C2S_GUILD_MAIL, data);
    }

    /// <summary>
    /// 修改公会设置
    /// </summary>
    public void Send_C2S_GuildSetting(string iconName, GuildType applyType, int needTrophy, string des)
    {
        C2SGuildSet data = new C2SGuildSet();
        data.info = new GuildInfoSet();
        data.info.icon = iconName.GetIDbyIconName();
        data.info.des = des;
        data.info.type = applyType;
        data.info.reqTrophies = needTrophy;
        Send(MsgCmdDef.MSGID_C2S_GUILD_CHANGE, data);
    }

    public void Send_C2S_GuildPromote(int pId)
    {
        SendMemberLvChange(MsgCmdDef.MSGID_C2S_GUILD_PROMOTE, pId);
    }

    public void Send_C2S_GuildDemote(int pId)
    {
        SendMemberLvChange(MsgCmdDef.MSGID_C2S_GUILD_DEMOTE, pId);
    }

    public void Send_C2S_GuildKick(int pId)
    {
        SendMemberLvChange(MsgCmdDef.MSGID_C2S_GUILD_KICK, pId);
    }

    /// <summary>
    /// Promote, demote and kick share one payload, a member id, and differ only in the message id.
    /// </summary>
    void SendMemberLvChange(MsgCmdDef msg, int pId)
    {
        C2SGuildMemberLvChange data = new C2SGuildMemberLvChange();
        data.pId = pId;
        Send(msg, data);
    }

    /// <summary>
    /// 退出公会
    /// </summary>
    public void Send_C2S_GuildQuit()
    {
        Send(MsgCmdDef.MSGID_C2S_GUILD_LEAVE);
    }

    /// <summary>
    /// 请求公会的捐卡统计
    /// </summary>
    public void Send_C2S_DailySync()
    {
        Send(MsgCmdDef.MSGID_C2S_GUILD_SEL_DAILY);
    }

    public void Send_C2S_GuildScore(int guildId)
    {
        C2SGuildScore data = new C2SGuildScore();
        data.guildId = guildId;
        Send(MsgCmdDef.MSGID_C2S_GUILD_SCORE, data);
    }

    /// <summary>
    /// 在公会中分享战斗录像
    /// </summary>
    public void Send_C2S_RecordShare(RecordTitleData record, string shareContent)
    {
        C2SGuildVideoShare data = new C2SGuildVideoShare();
        data.record = record;
        data.shareContent = shareContent;
        Send(MsgCmdDef.MSGID_C2S_GUILD_VIDEO_SHARE, data);
    }

    /// <summary>
    /// 发起友谊战
    /// </summary>
    public void Send_C2S_FriendlyBattleApply(string content)
    {
        C2SGuildFightReq data = new C2SGuildFightReq();
        data.content = content;
        Send(MsgCmdDef.MSGID_C2S_GUILD_FIGHT_REQ, data);
    }

    /// <summary>
    /// 取消自己发起的友谊战
    /// </summary>
    public void Send_C2S_FriendlyBattleCancel(int index)
    {
        C2SGuildFightCancel data = new C2SGuildFightCancel();
        data.index = index;
        Send(MsgCmdDef.MSGID_C2S_GUILD_FIGHT_CANCEL, data);
    }

    /// <summary>
    /// 接受友谊战
    /// </summary>
    public void Send_C2S_FriendlyBattleAccept(int index)
    {
        C2SGuildFight data = new C2SGuildFight();
        data.index = index;
        Send(MsgCmdDef.MSGID_C2S_GUILD_FIGHTE, data);
    }
    #endregion
}
