/*
 * Change categories serialized by protobuf-net as their integers; numbering starts at 1, so the
 * zero default matches no member.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum CHANGETYPE
    {
        [ProtoEnum]
        GOLD = 1,

        [ProtoEnum]
        GEMS = 2,

        [ProtoEnum]
        EXP = 3,

        [ProtoEnum]
        TROPHY = 4,

        [ProtoEnum]
        RMB = 5,

        [ProtoEnum]
        LEVEL = 6,

        [ProtoEnum]
        ARENA = 7,

        /// <summary>
        /// Values jump from 7 to 11, then to 21 and 100, so these numbers form no dense range and
        /// cannot serve as array indexes.
        /// </summary>
        [ProtoEnum]
        CARD = 11,

        [ProtoEnum]
        CHEST = 21,

        [ProtoEnum]
        MONTHLY = 22,

        [ProtoEnum]
        CARD_PACKAGE = 23,

        [ProtoEnum]
        ICON = 24,

        [ProtoEnum]
        GEMS_MONEY = 25,

        [ProtoEnum]
        COST_GEMS = 100,
    }
}
