using System;
using System.IO;
using ProtoBuf;

/// <summary>
/// protobuf 序列化工具。
/// Turns DortaZo messages into bytes and back. Replies arrive as a message id followed by the
/// body, so the Deserialize forms read only the slice of len bytes that begins at start.
/// </summary>
public static class ProtobufHelper
{
    /// <summary>
    /// 序列化: the whole message as one array, without any message id in front.
    /// </summary>
    public static byte[] Serialize<T>(T data)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize<T>(stream, data);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// 反序列化: reads len bytes of bytes from index start. Example: a 50-byte reply with a 2-byte
    /// id is read with len 48 and start 2.
    /// </summary>
    public static T Deserialize<T>(byte[] bytes, int len, int start)
    {
        using (MemoryStream stream = new MemoryStream(bytes, start, len))
        {
            return Serializer.Deserialize<T>(stream);
        }
    }

    /// <summary>
    /// Same slice as Deserialize&lt;T&gt;, for a message type known only at run time (the battle
    /// protocols are looked up by id in BattleProtocolManager.GetProtocolType).
    /// </summary>
    public static object Deserialize(Type type, byte[] bytes, int len, int start)
    {
        using (MemoryStream stream = new MemoryStream(bytes, start, len))
        {
            return Serializer.NonGeneric.Deserialize(type, stream);
        }
    }
}
