/*
 * Declares a protobuf-net enum with two outcomes, 1 and 2, serialized by these numbers.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	/// <summary>
	/// default(PveAchieveState) is 0, which is neither outcome.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"PveAchieveState")]
	public enum PveAchieveState
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Success", Value=1)]
		Success = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Fail", Value=2)]
		Fail = 2
	}
	
}
