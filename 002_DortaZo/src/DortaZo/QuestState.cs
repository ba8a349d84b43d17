/*
 * Declares a protobuf-net enum of quest states serialized by number.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace DortaZo
{
	[global::ProtoBuf.ProtoContract(Name=@"QuestState")]
	public enum QuestState
	{
		
		/// <summary>
		/// All is 0, so it is also default(QuestState), the value an unassigned field holds.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"All", Value=0)]
		All = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Completed", Value=1)]
		Completed = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"NotCompleted", Value=2)]
		NotCompleted = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Received", Value=3)]
		Received = 3
	}
	
}
