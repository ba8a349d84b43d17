/*
 * Declares a protobuf-net enum whose wire numbers come from each ProtoEnum Value, so changing a
 * number breaks data already exchanged.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	/// <summary>
	/// default(NewCheckType) is 0, which names no member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"NewCheckType")]
	public enum NewCheckType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CARD_NEW", Value=1)]
		CARD_NEW = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE_CHEST", Value=2)]
		BATTLE_CHEST = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"HERO", Value=3)]
		HERO = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MALL_CARD", Value=4)]
		MALL_CARD = 4
	}
	
}
