/*
 * Sends client packets asynchronously. Each WriteSockeData overload packs a message id and body
 * into a SocketData, refreshes the heartbeat timer unless the message is the heartbeat itself, and
 * starts the send. StartWrite and EndWrite then alternate: each completion advances
 * totalWriteBytes, and the rest is sent again until writeMsgLen bytes have gone out. If the socket
 * is not connected and SocketClient is not closed, or if a call throws, they call
 * ClientConnect(true).
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using DortaZo;

public class SocketWrite : SocketBase {

    public static void WriteSockeData(Socket socket, DortaZo.MsgCmdDef msg, byte[] data)
    {
        SocketData sData = new SocketData();
        sData.EVNT = SocketData.EVENT.TCP_SEND;
        sData.ClientSocket = socket;
        sData.CreatWriteData(msg, data);
        DoRefreshTime(msg);
        StartWrite(sData);
    }

    /// <summary>
    /// Serializes data with protobuf first; when data is null, a null body is passed to
    /// CreatWriteData.
    /// </summary>
    public static void WriteSockeData<T>(Socket socket, DortaZo.MsgCmdDef msg, T data)
    {
        SocketData sData = new SocketData();
        sData.EVNT = SocketData.EVENT.TCP_SEND;
        sData.ClientSocket = socket;
        if (data != null)
        {
            byte[] curData = ProtobufHelper.Serialize<T>(data);
            sData.CreatWriteData(msg, curData);
        }
        else
        {
            sData.CreatWriteData(msg, null);
        }
        DoRefreshTime(msg);
        StartWrite(sData);
    }

    //刷新检测SOCKET 心跳断开时间
    static void DoRefreshTime(DortaZo.MsgCmdDef msg)
    {
        // Sends of the heartbeat message itself do not count as activity, so only other messages
        // call SetNewRefreshTime.
        if(msg != MsgCmdDef.MSGID_C2S_HEART_TICK)
        {
            HeartbeatManage.Instance.SetNewRefreshTime();
        }
    }

    //发包
    static void StartWrite(SocketData sData)
    {
        try
        {
            if (IsConnected(sData.ClientSocket))
            {
                // Sends from offset totalWriteBytes for the remaining writeMsgLen -
                // totalWriteBytes bytes. With writeMsgLen 100 and 60 bytes already sent, this
                // sends bytes 60 to 99.
                sData.ClientSocket.BeginSend(sData.writeBuffer, sData.totalWriteBytes, sData.writeMsgLen - sData.totalWriteBytes, 0, EndWrite, sData);
            }
            else
            {
                if (!SocketClient.IsClose && SocketClient.Instance != null)
                {
                    SocketClient.Instance.ClientConnect(true);
                }
            }
        }
        catch (Exception ex)
        {
            GameLog.LogError(GameLog.GameLogType.Thunder, "SocketClient Exception StartWrite() " + ex.Message);
            // Any exception leads straight to a reconnect attempt.
            SocketClient.Instance.ClientConnect(true);
        }
    }

    static void EndWrite(System.IAsyncResult iar)
    {
        try
        {
            SocketData sData = (SocketData)iar.AsyncState;
            //判断SOCKET是否连接
            if (IsConnected(sData.ClientSocket))
            {
                int bytesSent = sData.ClientSocket.EndSend(iar);
                //如果直接发布服务器断开连接后，这里应该catch到异常。
                if (bytesSent <= 0)
                {
                    // A count of zero or less ends this send without another BeginSend.
                    return;
                }
                //写成功后累加字节数，判断是否已经写满
                sData.totalWriteBytes += bytesSent;
                // A partial send re-enters StartWrite, which resumes from the updated offset. The
                // same SocketData carries the progress through each round.
                if (sData.totalWriteBytes != sData.writeMsgLen)
                {
                    StartWrite(sData);
                }
            }
            else
            {
                if (!SocketClient.IsClose && SocketClient.Instance != null)
                {
                    GameLog.Log(GameLog.GameLogType.Thunder, "SocketRead StartRead() ClientConnect!!!");
                    SocketClient.Instance.ClientConnect(true);
                }
            }
        }
        catch (Exception ex)
        {
            GameLog.Log(GameLog.GameLogType.Thunder, "SocketClient Exception EndWrite() " + ex.Message);
            SocketClient.Instance.ClientConnect(true);
        }
    }
}
