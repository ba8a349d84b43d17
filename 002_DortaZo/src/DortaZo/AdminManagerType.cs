/*
 * Three admin manager kinds numbered from 1, so default(AdminManagerType) matches no member.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum AdminManagerType
    {
        [ProtoEnum]
        Manager = 1,

        [ProtoEnum]
        RoleManager = 2,

        [ProtoEnum]
        AuthorityManager = 3
    }
}
