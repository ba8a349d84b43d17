/*
 * Activity kinds exchanged through protobuf-net as their integers; TYPE_NONE is zero, so
 * default(ActivityType) is TYPE_NONE and members 1 to 6 are the concrete kinds.
 */
using ProtoBuf;


namespace DortaZo
{
    [ProtoContract]
    public enum ActivityType
    {
        [ProtoEnum]
        TYPE_NONE = 0,

        [ProtoEnum]
        GROWTH_FUND = 1, //成长基金

        [ProtoEnum]
        SEVEN_LOGIN = 2,  //七日登录

        [ProtoEnum]
        MONTHLY_PACKAGE = 3, //月卡每日登录

        [ProtoEnum]
        FIRST_RECHARGE_DOUBLE = 4, //首充双倍
        [ProtoEnum]
        FIRST_RECHARGE_REWARD = 5,  //首充礼包

        [ProtoEnum]
        REWARD_CODE = 6,
    }
}
