/*
 * Declares a protobuf-net enum of three tick kinds numbered 1 to 3.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	/// <summary>
	/// default(TickType) is 0, which matches none of the three kinds.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"TickType")]
	public enum TickType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"mail", Value=1)]
		mail = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"achievement", Value=2)]
		achievement = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"pveMail", Value=3)]
		pveMail = 3
	}
	
}
