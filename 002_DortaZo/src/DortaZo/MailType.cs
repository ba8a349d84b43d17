/*
 * Mail categories sent as integers 1 to 8 by protobuf-net; the three PVE kinds take 6 to 8, and no
 * member is zero.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum MailType
    {
        [ProtoEnum]
        AnnounceMail = 1,

        [ProtoEnum]
        RewardMail = 2,

        [ProtoEnum]
        InviteMail = 3,

        [ProtoEnum]
        DismissMail = 4,

        [ProtoEnum]
        GroupMail = 5,

        [ProtoEnum]
        PVEBattleMail = 6,

        [ProtoEnum]
        PVEResultMail = 7,

        [ProtoEnum]
        PVECommonMail = 8,
    }

}
