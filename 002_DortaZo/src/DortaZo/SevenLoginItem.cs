/*
 * Describes one tier with six required fields: a sub-id, a state, a desc string, completeCount,
 * targetCount and a rewards string. Every field is written even when it is zero or an empty
 * string, so a tier on the wire always has all six keys.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One tier of a continuous-login or growth-fund activity; rewards is the reward string of the
	/// tier.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"SevenLoginItem")]
	public class SevenLoginItem : IExtensible
	{
		private int _activityIdSub;
		[ProtoMember(1, IsRequired = true, Name = @"activityIdSub", DataFormat = DataFormat.TwosComplement)]
		public int activityIdSub
		{
			get { return _activityIdSub; }
			set { _activityIdSub = value; }
		}
		/// <summary>
		/// state is typed ActivityState but encoded with TwosComplement, the same format setting as
		/// the int fields.
		/// </summary>
		private ActivityState _state;
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public ActivityState state
		{
			get { return _state; }
			set { _state = value; }
		}
		private string _desc;
		[ProtoMember(3, IsRequired = true, Name = @"desc", DataFormat = DataFormat.Default)]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		/// <summary>
		/// completeCount and targetCount are independent ints. Nothing in this class limits
		/// completeCount to targetCount or keeps it at zero or above.
		/// </summary>
		private int _completeCount;
		[ProtoMember(4, IsRequired = true, Name = @"completeCount", DataFormat = DataFormat.TwosComplement)]
		public int completeCount
		{
			get { return _completeCount; }
			set { _completeCount = value; }
		}
		private int _targetCount;
		[ProtoMember(5, IsRequired = true, Name = @"targetCount", DataFormat = DataFormat.TwosComplement)]
		public int targetCount
		{
			get { return _targetCount; }
			set { _targetCount = value; }
		}
		/// <summary>
		/// rewards is carried as plain text; this class does not parse it.
		/// </summary>
		private string _rewards;
		[ProtoMember(6, IsRequired = true, Name = @"rewards", DataFormat = DataFormat.Default)]
		public string rewards
		{
			get { return _rewards; }
			set { _rewards = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
