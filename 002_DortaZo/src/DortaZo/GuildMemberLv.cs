/*
 * Guild member levels 0 to 4; INVALID is zero, so an unset level is INVALID rather than a rank.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum GuildMemberLv
    {
        [ProtoEnum]
        INVALID = 0,
        [ProtoEnum]
        LEADER = 1,
        [ProtoEnum]
        CO_LEADER = 2,
        [ProtoEnum]
        ELDER = 3,
        [ProtoEnum]
        MEMNBER = 4,
    }
}
