/*
 * Declares a protobuf-net enum of two roles, numbered 1 and 2.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	/// <summary>
	/// default(RoleType) is 0, which names neither role.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"RoleType")]
	public enum RoleType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"SuperManager", Value=1)]
		SuperManager = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CommonManager", Value=2)]
		CommonManager = 2
	}
	
}
