/*
 * Gem change reasons sent by protobuf-net as integers 1 to 20; with no zero member,
 * default(GemsChangeType) matches no named reason.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum GemsChangeType
    {
        [ProtoEnum]
        money = 1,

        [ProtoEnum]
        goldBuy = 2,

        [ProtoEnum]
        goldExchange = 3,

        [ProtoEnum]
        openChestCost = 4,

        [ProtoEnum]
        openChestObtain = 5,

        [ProtoEnum]
        mallCardRefresh = 6,

        [ProtoEnum]
        setName = 7,

        [ProtoEnum]
        buyItem = 8,

        [ProtoEnum]
        buyMonthly = 9,

        /// <summary>
        /// Values 10 to 15 share the activity prefix and 16 to 20 end in ProduceGems; the numbering
        /// is contiguous across all 20 members.
        /// </summary>
        [ProtoEnum]
        activityDouble = 10,

        [ProtoEnum]
        activityGiftCode = 11,

        [ProtoEnum]
        activityFirstCharger = 12,

        [ProtoEnum]
        activityGrowthFund = 13,

        [ProtoEnum]
        activitySevenLogin = 14,

        [ProtoEnum]
        activityMonthlyPackage = 15,

        [ProtoEnum]
        questProduceGems = 16,

        [ProtoEnum]
        achProduceGems = 17,

        [ProtoEnum]
        mailProduceGems = 18,

        [ProtoEnum]
        heroProduceGems = 19,

        [ProtoEnum]
        pveMailProduceGems = 20,

    }
}
