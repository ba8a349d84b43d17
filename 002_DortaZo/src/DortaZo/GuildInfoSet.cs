/*
 * Carries the four guild settings a leader can change, as required protobuf-net fields 1 to 4.
 * GuildInfo holds the same values under fields 3, 5, 6 and 7, so one message's bytes cannot be
 * read as the other.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The guild settings a leader can change.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildInfoSet")]
	public class GuildInfoSet : IExtensible
	{
		private int _icon;
		[ProtoMember(1, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private string _des;
		[ProtoMember(2, IsRequired = true, Name = @"des", DataFormat = DataFormat.Default)]
		public string des
		{
			get { return _des; }
			set { _des = value; }
		}
		private GuildType _type;
		[ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public GuildType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _reqTrophies;
		/// <summary>
		/// reqTrophies is a TwosComplement varint: a value from 0 to 127 fits in one byte, and a
		/// negative value takes ten.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"reqTrophies", DataFormat = DataFormat.TwosComplement)]
		public int reqTrophies
		{
			get { return _reqTrophies; }
			set { _reqTrophies = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
