/*
 * Protobuf-net contract for one activity entry with seven required fields. The field numbers 1 to
 * 7, not the property names, identify the values on the wire, so they must match the other side's
 * definition.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One activity tab. startDate and endDate are the date strings shown when dateDisplay is set.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"ActivityTotal")]
	public class ActivityTotal : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private ActivityType _type;
		/// <summary>
		/// The enum is written as its numeric value, so ActivityType values must agree with the
		/// sender's numbering.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public ActivityType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private string _icon;
		[ProtoMember(3, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private string _btnIcon;
		[ProtoMember(4, IsRequired = true, Name = @"btnIcon", DataFormat = DataFormat.Default)]
		public string btnIcon
		{
			get { return _btnIcon; }
			set { _btnIcon = value; }
		}
		private bool _dateDisplay;
		[ProtoMember(5, IsRequired = true, Name = @"dateDisplay", DataFormat = DataFormat.Default)]
		public bool dateDisplay
		{
			get { return _dateDisplay; }
			set { _dateDisplay = value; }
		}
		private string _startDate;
		/// <summary>
		/// The dates stay as strings here; nothing in this class parses them.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = @"startDate", DataFormat = DataFormat.Default)]
		public string startDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}
		private string _endDate;
		[ProtoMember(7, IsRequired = true, Name = @"endDate", DataFormat = DataFormat.Default)]
		public string endDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}
		/// <summary>
		/// Holds fields read from the wire that this class does not declare, so they are kept when
		/// the object is written again. It is created only when asked for.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
