/*
 * Declares a protobuf-net enum of two icon kinds serialized as 1 and 2.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	/// <summary>
	/// default(UnLockIconType) is 0, which names neither kind.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"UnLockIconType")]
	public enum UnLockIconType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Hero", Value=1)]
		Hero = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Achievement", Value=2)]
		Achievement = 2
	}
	
}
