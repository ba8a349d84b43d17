/*
 * Declares a protobuf-net enum of three states numbered 1 to 3 in declared order.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	/// <summary>
	/// An unassigned value is 0, which matches none of them.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"PveMailState")]
	public enum PveMailState
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Before", Value=1)]
		Before = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Continue", Value=2)]
		Continue = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"After", Value=3)]
		After = 3
	}
	
}
