/*
 * Describes one activity by activityId and dayNumber, both required varints, then lists its
 * SevenLoginItem tiers under tag 3. The tiers keep the order they were written in, because
 * protobuf-net appends each element to the list as it reads it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// State of a continuous-login activity.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CSevenLogin")]
	public class S2CSevenLogin : IExtensible
	{
		private int _activityId;
		[ProtoMember(1, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private int _dayNumber;
		[ProtoMember(2, IsRequired = true, Name = @"dayNumber", DataFormat = DataFormat.TwosComplement)]
		public int dayNumber
		{
			get { return _dayNumber; }
			set { _dayNumber = value; }
		}
		/// <summary>
		/// An activity with no tiers produces an empty items list, never null.
		/// </summary>
		private readonly List<SevenLoginItem> _items = new List<SevenLoginItem>();
		[ProtoMember(3, Name = @"items", DataFormat = DataFormat.Default)]
		public List<SevenLoginItem> items
		{
			get { return _items; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
