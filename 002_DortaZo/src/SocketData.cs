/*
 * Builds outgoing packets and reassembles incoming ones from a TCP byte stream. CreatWriteData
 * lays out header and body in writeBuffer; on the receive side AddReadData appends raw bytes to
 * readBuffer, growing it as needed, and GetReadPacket slices complete packets off the front and
 * shifts the rest down. ReadUInt16 and SetUInt16 handle the big-endian header fields.
 */
using System;
using System.Net.Sockets;
using DortaZo;

/// <summary>
/// 一次Socket收发的数据。包格式（与SocketServer一致）：2字节包长（大端，含4字节包头），
/// 2字节协议号（大端，MsgCmdDef的值），然后是protobuf包体
/// </summary>
public class SocketData
{
    public enum EVENT
    {
        TCP_SEND,
        TCP_RECEIVE,
    }

    /// <summary>
    /// 包头长度：包长2字节+协议号2字节
    /// </summary>
    public const int HeadLength = 4;

    public EVENT EVNT;

    public Socket ClientSocket;

    #region 发送
    public byte[] writeBuffer;
    /// <summary>
    /// 整个包的长度
    /// </summary>
    public int writeMsgLen;
    /// <summary>
    /// 已经发出的字节数
    /// </summary>
    public int totalWriteBytes;
    #endregion

    #region 接收
    /// <summary>
    /// 已收到还没有组成整包的字节
    /// </summary>
    public byte[] readBuffer = new byte[1024];
    public int totalReadBytes;
    #endregion

    /// <summary>
    /// 组包：包头+包体，data为null时只有包头
    /// </summary>
    public void CreatWriteData(MsgCmdDef msg, byte[] data)
    {
        int bodyLen = data == null ? 0 : data.Length;
        // E.g. a 10-byte body gives writeMsgLen 14, written into bytes 0-1 as 00 0E.
        writeMsgLen = HeadLength + bodyLen;
        writeBuffer = new byte[writeMsgLen];
        SetUInt16(writeBuffer, 0, writeMsgLen);
        SetUInt16(writeBuffer, 2, (int)msg);
        if (bodyLen > 0)
        {
            Buffer.BlockCopy(data, 0, writeBuffer, HeadLength, bodyLen);
        }
        // Reset so sending starts from the first byte of the new packet.
        totalWriteBytes = 0;
    }

    /// <summary>
    /// 把收到的count个字节接到未处理的字节后面
    /// </summary>
    public void AddReadData(byte[] data, int count)
    {
        if (totalReadBytes + count > readBuffer.Length)
        {
            // Doubles, or grows to exactly what is needed if that is more: 1000 bytes held plus
            // 2000 arriving gives max(2048, 3000) = 3000.
            byte[] buffer = new byte[Math.Max(readBuffer.Length * 2, totalReadBytes + count)];
            Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalReadBytes);
            readBuffer = buffer;
        }
        Buffer.BlockCopy(data, 0, readBuffer, totalReadBytes, count);
        totalReadBytes += count;
    }

    /// <summary>
    /// 取出一个整包（包头+包体）；字节还不够一个整包时返回null
    /// </summary>
    public byte[] GetReadPacket()
    {
        if (totalReadBytes < HeadLength)
        {
            return null;
        }
        int packetLen = ReadUInt16(readBuffer, 0);
        // A length shorter than the header can never be completed, so the stream is broken.
        if (packetLen < HeadLength)
        {
            throw new InvalidOperationException("SocketData GetReadPacket() bad packet length=" + packetLen);
        }
        if (totalReadBytes < packetLen)
        {
            return null;
        }
        byte[] packet = new byte[packetLen];
        Buffer.BlockCopy(readBuffer, 0, packet, 0, packetLen);
        totalReadBytes -= packetLen;
        // The leftover bytes shift to the front so the next packet always starts at offset 0.
        Buffer.BlockCopy(readBuffer, packetLen, readBuffer, 0, totalReadBytes);
        return packet;
    }

    /// <summary>
    /// 读出offset处的2字节大端数（包长或协议号）
    /// </summary>
    public static int ReadUInt16(byte[] bytes, int offset)
    {
        // E.g. bytes 01 02 give 258.
        return (bytes[offset] << 8) | bytes[offset + 1];
    }

    static void SetUInt16(byte[] bytes, int offset, int value)
    {
        bytes[offset] = (byte)(value >> 8);
        bytes[offset + 1] = (byte)value;
    }
}
