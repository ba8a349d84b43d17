/*
 * Activity progress states sent by protobuf-net as integers 0 to 3; STATE_NONE, at zero, is the
 * default value.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum ActivityState
    {
        [ProtoEnum]
        STATE_NONE = 0,

        [ProtoEnum]
        UNFININSH = 1,

        [ProtoEnum]
        FININSH = 2,

        [ProtoEnum]
        ALREADY_OBTAIN = 3,
    }
}
