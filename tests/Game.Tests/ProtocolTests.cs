/*
 * Builds replies in the layout the client parses, a two-byte message id followed by the protobuf
 * body, for a normal reply and an error reply. It reads them back with the client's own helpers:
 * Bytes2Short for the id, and Deserialize with an offset of MsgIDLength for the body.
 */
using System.Collections.Generic;
using DortaZo;
using Xunit;

public class ProtocolTests
{
    private static byte[] Reply(ushort id, object message)
    {
        // Short2Bytes puts the id's two bytes first and the serialized message follows, the layout
        // Bytes2Short and the offset Deserialize expect.
        List<byte> reply = new List<byte>(HttpProtocol.Short2Bytes(id));
        reply.AddRange(ProtobufHelper.Serialize(message));
        return reply.ToArray();
    }

    [Fact]
    public void RepliesAreATwoByteIdThenTheMessageAndErrorsCarryTheirCode()
    {
        byte[] reply = Reply(MsgCmdDef.HTTP_SDK_CHECK.ToMsgID(), new S2CSDKCheck { token = "abc", resFlag = 1 });
        Assert.Equal(2, HttpProtocol.MsgIDLength);
        Assert.Equal((ushort)MsgCmdDef.HTTP_SDK_CHECK, reply.Bytes2Short());
        // Reads length − 2 bytes from offset 2, skipping the id; the error reply below uses the
        // same arithmetic with literal 2s.
        S2CSDKCheck check = ProtobufHelper.Deserialize<S2CSDKCheck>(reply, reply.Length - HttpProtocol.MsgIDLength, HttpProtocol.MsgIDLength);
        Assert.Equal("abc", check.token);
        Assert.Equal(1, check.resFlag);

        byte[] error = Reply(24000, new S2CError { code = ErrorCode.GOLD_LACK });
        Assert.Equal(24000, error.Bytes2Short());
        Assert.Equal(ErrorCode.GOLD_LACK, ProtobufHelper.Deserialize<S2CError>(error, error.Length - 2, 2).code);
        // A one-byte array holds no whole id, and Bytes2Short yields 0 for it.
        Assert.Equal(0, new byte[1].Bytes2Short());
    }
}
