/*
 * Declares a protobuf-net enum of socket error codes serialized by number.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	[global::ProtoBuf.ProtoContract(Name=@"SocketErrorCode")]
	public enum SocketErrorCode
	{
		
		/// <summary>
		/// None is 0 and so is also default(SocketErrorCode).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
		None = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Connect", Value=1)]
		Connect = 1
	}
	
}
