/*
 * Guild error codes sent by protobuf-net as their integers; they form a separate numbering from
 * ErrorCode, so the same number means different things in each enum.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum ErrorCodeGuild
    {
        /// <summary>
        /// LV_NUM_OUT is zero, so an unset ErrorCodeGuild field equals it.
        /// </summary>
        [ProtoEnum]
        LV_NUM_OUT = 0,

        [ProtoEnum]
        SETTING = 1,

        [ProtoEnum]
        REQCARD_FAIL = 2,

        [ProtoEnum]
        NOT_LEAVE = 3,

        [ProtoEnum]
        NOT_AUTH = 4,

        [ProtoEnum]
        APPLY_FAIL = 5,

        [ProtoEnum]
        GUILD_EXIST = 6,

        [ProtoEnum]
        VIDE_ALREADY = 7,

        [ProtoEnum]
        FIGHT_REQ_ALREADY = 8,

        [ProtoEnum]
        FIGHT_REQ_FAIL = 9,

        [ProtoEnum]
        REQCARD_NUM = 10,

        [ProtoEnum]
        REQCARD_TIME = 11,

        [ProtoEnum]
        LEAVE_TIME = 12,

        [ProtoEnum]
        DONATE_TIME = 13,

        [ProtoEnum]
        DONATE_NUM = 14,

        [ProtoEnum]
        DONATE_CARD_NUM = 15,

        [ProtoEnum]
        DONATE_SUM = 16,

        [ProtoEnum]
        GUILD_ADD = 17,

        [ProtoEnum]
        GUILD_NOT = 18,

        /// <summary>
        /// Values run from 0 to 19 with no gaps, giving 20 members.
        /// </summary>
        [ProtoEnum]
        GUILD_CHAT_LEGHT = 19,

    }
}
