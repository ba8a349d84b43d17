/*
 * Deferred dispatch for one battle packet: Execute reads the message id from the header, asks
 * BattleProtocolManager for the protobuf type of that id, deserializes the body and invokes the
 * matching BattleProtocolAPI handler, finishing in a single update.
 */
using System;
using DortaZo;

namespace TAction
{
    /// <summary>
    /// 一条排队的战斗协议：执行时按包头的协议号解出消息，交给BattleProtocolAPI中对应的方法。
    /// bytes是整个包（包头+包体），包体从start开始，长len
    /// </summary>
    public class ProtocolAction : TActionBase
    {
        private byte[] _bytes;
        private int _len;
        private int _start;

        public ProtocolAction(byte[] bytes, int len, int start, string name = "")
            : base(name)
        {
            _bytes = bytes;
            _len = len;
            _start = start;
        }

        protected override TActionResult Execute()
        {
            // The message id is the 2 big-endian bytes just before the body.
            MsgCmdDef msg = (MsgCmdDef)SocketData.ReadUInt16(_bytes, _start - 2);
            Type type = Singleton<BattleProtocolManager>.Instance.GetProtocolType(msg);
            if (type != null)
            {
                object data = ProtobufHelper.Deserialize(type, _bytes, _len, _start);
                ReflectManager.Invoke<BattleProtocolAPI>(msg, data);
            }
            else
            {
                GameLog.LogError(GameLog.GameLogType.Protocol, "ProtocolAction Execute() no protocol type msg=" + msg);
            }
            return TActionResult.FINISHED;
        }
    }
}
