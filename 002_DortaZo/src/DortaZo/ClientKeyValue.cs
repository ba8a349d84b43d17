/*
 * Holds two bounds, MinKey 100 and MaxKey 150, as enum members.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum ClientKeyValue
    {
        [ProtoEnum]
        MinKey = 100,

        [ProtoEnum]
        MaxKey = 150,
    }
}
