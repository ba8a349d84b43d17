/*
 * Two-state answer; Cancel is zero, so an unset IsOK means Cancel.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum IsOK
    {
        [ProtoEnum]
        Cancel = 0,
        [ProtoEnum]
        Ok = 1
    }
}
