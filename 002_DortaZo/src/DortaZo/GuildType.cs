/*
 * Guild entry modes 1 to 3; default(GuildType) is zero, matching no member.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum GuildType
    {
        [ProtoEnum]
        OPEN = 1,

        [ProtoEnum]
        INVITE = 2,

        [ProtoEnum]
        CLOSE = 3,
    }
}
