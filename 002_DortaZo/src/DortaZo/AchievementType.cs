/*
 * Achievement kinds serialized by protobuf-net as their integers 1 to 7, with no zero member, so
 * default(AchievementType) matches none.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum AchievementType
    {
        [ProtoEnum]
        joinFamily = 1,
        [ProtoEnum]
        donateCard = 2,
        [ProtoEnum]
        arenaLevel = 3,
        [ProtoEnum]
        collectCard = 4,
        [ProtoEnum]
        unLockHeroNum = 5,
        [ProtoEnum]
        collectFaceNum = 6,
        [ProtoEnum]
        watchingVideo = 7,
    }
}
