/*
 * Describes one shop offer as eight required protobuf-net fields: an id, display strings, a
 * ChangeItem cost, the dropShow string, an activity flag and an ArtsResources string. Only cost is
 * a nested message; every other value is a scalar or text.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A gem, gold or monthly-card offer. dropShow is "type" and "count" joined by the app separator.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"ItemShow")]
	public class ItemShow : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// icon is a string here, while the guild and mail messages send icons as ints.
		/// </summary>
		private string _icon;
		[ProtoMember(3, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private string _effect;
		[ProtoMember(4, IsRequired = true, Name = @"effect", DataFormat = DataFormat.Default)]
		public string effect
		{
			get { return _effect; }
			set { _effect = value; }
		}
		/// <summary>
		/// The price is a nested ChangeItem written length-prefixed, so a price change edits that
		/// message rather than a plain number here.
		/// </summary>
		private ChangeItem _cost;
		[ProtoMember(5, IsRequired = true, Name = @"cost", DataFormat = DataFormat.Default)]
		public ChangeItem cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		/// <summary>
		/// The string is sent unparsed, and readers split it into its parts themselves. A value
		/// without the separator yields a single part.
		/// </summary>
		private string _dropShow;
		[ProtoMember(6, IsRequired = true, Name = @"dropShow", DataFormat = DataFormat.Default)]
		public string dropShow
		{
			get { return _dropShow; }
			set { _dropShow = value; }
		}
		/// <summary>
		/// activityFlag is written even when false, as a one-byte tag and a one-byte value, because
		/// it is required.
		/// </summary>
		private bool _activityFlag;
		[ProtoMember(7, IsRequired = true, Name = @"activityFlag", DataFormat = DataFormat.Default)]
		public bool activityFlag
		{
			get { return _activityFlag; }
			set { _activityFlag = value; }
		}
		/// <summary>
		/// The property name is also the contract name, but data is matched by field number 8, so
		/// renaming the property keeps old data readable.
		/// </summary>
		private string _ArtsResources;
		[ProtoMember(8, IsRequired = true, Name = @"ArtsResources", DataFormat = DataFormat.Default)]
		public string ArtsResources
		{
			get { return _ArtsResources; }
			set { _ArtsResources = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
