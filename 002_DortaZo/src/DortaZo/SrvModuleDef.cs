/*
 * Declares a protobuf-net enum that assigns each module a fixed number, serialized by that number
 * rather than by declaration order.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	[global::ProtoBuf.ProtoContract(Name=@"SrvModuleDef")]
	public enum SrvModuleDef
	{
		
		/// <summary>
		/// Declared order is not numeric order: by value the sequence is MGR 100, CLIENT 200, TEAM
		/// 1000 through RECORD 4000, GATE 10000, GAMEROOM 20000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_GATE", Value=10000)]
		SRV_MODULE_GATE = 10000,
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_GAMEROOM", Value=20000)]
		SRV_MODULE_GAMEROOM = 20000,
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_TEAM", Value=1000)]
		SRV_MODULE_TEAM = 1000,
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_TOKEN", Value=2000)]
		SRV_MODULE_TOKEN = 2000,
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_GUILD", Value=3000)]
		SRV_MODULE_GUILD = 3000,
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_RECORD", Value=4000)]
		SRV_MODULE_RECORD = 4000,
		/// <summary>
		/// MGR and CLIENT come last in the list but carry the smallest values, so sorting by value
		/// puts them first.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_MGR", Value=100)]
		SRV_MODULE_MGR = 100,
		[global::ProtoBuf.ProtoEnum(Name=@"SRV_MODULE_CLIENT", Value=200)]
		SRV_MODULE_CLIENT = 200
	}
	
}
