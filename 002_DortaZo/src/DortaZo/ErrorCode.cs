/*
 * Result codes carried in protobuf messages as their integer values; two negative members sit
 * below REGISTER at zero, and the positive codes run up to 43 with gaps, so a code's number
 * identifies it on the wire and must not change once peers use it.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum ErrorCode
    {
        /// <summary>
        /// Only the two negative members; protobuf-net writes a negative enum as an int32 varint,
        /// which takes ten bytes.
        /// </summary>
        [ProtoEnum]
        LOCK_ERROR = -2,

        [ProtoEnum]
        SERVER_ERROR = -1,

        /// <summary>
        /// Zero is REGISTER, so an ErrorCode field left at its default holds REGISTER.
        /// </summary>
        [ProtoEnum]
        REGISTER = 0,

        [ProtoEnum]
        LOGIN = 1,

        [ProtoEnum]
        BUYGEMS = 2,

        [ProtoEnum]
        BUYGOLD = 3,

        [ProtoEnum]
        BUYCARD = 4,

        [ProtoEnum]
        BUYCHEST = 5,

        [ProtoEnum]
        GOLD_LACK = 6,

        [ProtoEnum]
        GEMS_LACK = 7,

        [ProtoEnum]
        CARD_UP_FAIL = 8,

        [ProtoEnum]
        OPEN_FREE_CARD = 9,

        [ProtoEnum]
        OPEN_CROWN_CARD = 10,

        [ProtoEnum]
        OPEN_BATTLE_CARD = 11,

        [ProtoEnum]
        ITEM_FAIL = 12,

        [ProtoEnum]
        UNLOCK_BATTLE_CHEST = 13,

        [ProtoEnum]
        EXP_CHANGE = 14,

        [ProtoEnum]
        THROPHY_CHANGE = 15,

        [ProtoEnum]
        HERO_CHANGE = 16,

        /// <summary>
        /// The numbering skips 17 before GUILD_FAIL and 19 after it, so a check by range or by
        /// member count would misread these codes.
        /// </summary>
        [ProtoEnum]
        GUILD_FAIL = 18,

        [ProtoEnum]
        APPLY_CLOSE = 20,

        [ProtoEnum]
        MAX_MEMBER = 21,

        [ProtoEnum]
        TROPHY_ENOUGH = 22,

        [ProtoEnum]
        BLACK_LIST = 23,

        [ProtoEnum]
        APPLY_REPEAT = 24,

        [ProtoEnum]
        ALREADY_ADD = 25,

        [ProtoEnum]
        REFRESH_QUEST = 26,

        [ProtoEnum]
        ACTIVITY_ID_ERROR = 27,

        [ProtoEnum]
        ACTIVITY_REWARDS = 28,

        [ProtoEnum]
        ACTIVITY_GROWTH_FUND_BUY_ALREADY = 29,

        [ProtoEnum]
        ACTIVITY_CLOSE = 30,

        [ProtoEnum]
        CARD_PACKAGE_FAIL = 31,

        [ProtoEnum]
        KEY_VALUE_OUTOF_RANGE = 32,

        [ProtoEnum]
        ACTIVITY_MONTHLY_FAIL = 33,

        [ProtoEnum]
        GIFT_CODE_ERROR = 34,

        [ProtoEnum]
        GIFT_CODE_TYPE_ALREADY_TAKE = 35,

        [ProtoEnum]
        OPEN_BATTLE_CHEST_NUM = 36,

        [ProtoEnum]
        NOVICE_BATTLE = 37,

        [ProtoEnum]
        CARD_ALREADY_EXIST = 38,

        [ProtoEnum]
        MAIL_REWARD_RECIEVED = 39,

        [ProtoEnum]
        GUILD_NOT_EXIST = 40,

        [ProtoEnum]
        GUILD_NAME_LENGTH = 41,

        [ProtoEnum]
        PLAYER_NAME_LENGTH = 42,

        /// <summary>
        /// Highest value is 43; a new member needs an unused number, since changing an existing one
        /// alters what peers decode.
        /// </summary>
        [ProtoEnum]
        PLAYER_LIMIT = 43,
        
    }
}
