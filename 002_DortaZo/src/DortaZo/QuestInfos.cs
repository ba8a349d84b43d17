/*
 * Describes one quest or achievement entry as a protobuf-net message with tags 1 to 4; the
 * achievement replies carry these in lists.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A quest or achievement: its table id, progress and state.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"QuestInfos")]
	public class QuestInfos : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _value;
		[ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private QuestState _state;
		/// <summary>
		/// state travels as its enum's integer value, so changing the numbers behind QuestState
		/// members changes what is sent and read.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public QuestState state
		{
			get { return _state; }
			set { _state = value; }
		}
		private bool _questChangeState;
		/// <summary>
		/// This required bool is written even when false, as 0x20 0x00; true sends 0x20 0x01.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"questChangeState", DataFormat = DataFormat.Default)]
		public bool questChangeState
		{
			get { return _questChangeState; }
			set { _questChangeState = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
