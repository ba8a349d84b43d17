/*
 * Protobuf-net message with required ints activityId and duration, a required ActivityState enum
 * receive, and a repeated ChangeItem list items. S2CResCheckOrder nests it as its optional
 * monthcard field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"S2CMonthlyPackageBuy")]
	public class S2CMonthlyPackageBuy : IExtensible
	{
		private int _activityId;
		[ProtoMember(1, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private int _duration;
		[ProtoMember(2, IsRequired = true, Name = @"duration", DataFormat = DataFormat.TwosComplement)]
		public int duration
		{
			get { return _duration; }
			set { _duration = value; }
		}
		/// <summary>
		/// The enum travels as its integer value, varint-encoded like the int fields around it.
		/// </summary>
		private ActivityState _receive;
		[ProtoMember(3, IsRequired = true, Name = @"receive", DataFormat = DataFormat.TwosComplement)]
		public ActivityState receive
		{
			get { return _receive; }
			set { _receive = value; }
		}
		/// <summary>
		/// Get-only list, filled by adding elements during deserialization, with one sub-message
		/// per ChangeItem.
		/// </summary>
		private readonly List<ChangeItem> _items = new List<ChangeItem>();
		[ProtoMember(4, Name = @"items", DataFormat = DataFormat.Default)]
		public List<ChangeItem> items
		{
			get { return _items; }
		}
		
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
