/*
 * Guild content kinds sent by protobuf-net as their integers; numbering starts at 1, so
 * default(GuildContentType) matches no member.
 */
using ProtoBuf;


namespace DortaZo
{
    [ProtoContract]
    public enum GuildContentType
    {
        [ProtoEnum]
        CHAT = 1,
        [ProtoEnum]
        REQ_CARD = 2,
        [ProtoEnum]
        VIDEO = 3,
        [ProtoEnum]
        ADD = 4,
        [ProtoEnum]
        LEAVE = 5,
        [ProtoEnum]
        KICK = 6,
        [ProtoEnum]
        PROMOTE = 7,
        [ProtoEnum]
        DEMOTE = 8,
        [ProtoEnum]
        APPLY = 9,
        [ProtoEnum]
        RATIFY = 10,
        [ProtoEnum]
        REFUSE = 11,

        [ProtoEnum]
        FIGHT_REQ = 12,

        /// <summary>
        /// FIGHT is 14 because 13 is unused after FIGHT_REQ, so values 1 to 16 hold 15 members.
        /// </summary>
        [ProtoEnum]
        FIGHT = 14,
        [ProtoEnum]
        FIGHT_FINISH = 15,
        [ProtoEnum]
        CURRENT_LEADER = 16,
    }
}
