/*
 * Declares a protobuf-net enum of quest kinds whose wire numbers run from 101 to 105.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	[global::ProtoBuf.ProtoContract(Name=@"QuestType")]
	public enum QuestType
	{
		
		/// <summary>
		/// Numbering starts at 101, so the value 0 names no quest kind.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"battlePVP", Value=101)]
		battlePVP = 101,
		[global::ProtoBuf.ProtoEnum(Name=@"GetCrown", Value=102)]
		GetCrown = 102,
		[global::ProtoBuf.ProtoEnum(Name=@"Donated", Value=103)]
		Donated = 103,
		[global::ProtoBuf.ProtoEnum(Name=@"UseHero", Value=104)]
		UseHero = 104,
		[global::ProtoBuf.ProtoEnum(Name=@"UseCard", Value=105)]
		UseCard = 105
	}
	
}
