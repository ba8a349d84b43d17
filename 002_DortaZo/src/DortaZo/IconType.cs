/*
 * Icon kinds; PlayIcon is zero, so it is the default.
 */
using ProtoBuf;


namespace DortaZo
{
    [ProtoContract]
    public enum IconType
    {
        [ProtoEnum]
        PlayIcon = 0,

        [ProtoEnum]
        FamilyIcon = 1,
    }
}
