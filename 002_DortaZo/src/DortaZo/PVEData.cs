/*
 * Declares a two-member protobuf-net enum serialized by the explicit numbers 1 and 2.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	[global::ProtoBuf.ProtoContract(Name=@"PVEData")]
	public enum PVEData
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"PVEBattle", Value=1)]
		PVEBattle = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PVEResult", Value=2)]
		PVEResult = 2
	}
	
}
