/*
 * Protobuf-net chat entry with seven required members: an index, a GuildContentType, the sender's
 * pId, name and GuildMemberLv, the content text and a time; enums and ints go as varints, strings
 * length-delimited.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A guild chat message.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildChat")]
	public class GuildChat : IExtensible
	{
		private int _index;
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private GuildContentType _type;
		/// <summary>
		/// The enum goes on the wire as its underlying int value, so both sides must assign the
		/// same numbers to GuildContentType members.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public GuildContentType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _pId;
		[ProtoMember(3, IsRequired = true, Name = @"pId", DataFormat = DataFormat.TwosComplement)]
		public int pId
		{
			get { return _pId; }
			set { _pId = value; }
		}
		private string _name;
		[ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private GuildMemberLv _memberLv;
		/// <summary>
		/// Same varint encoding as type, here at field 5 under key 0x28.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"memberLv", DataFormat = DataFormat.TwosComplement)]
		public GuildMemberLv memberLv
		{
			get { return _memberLv; }
			set { _memberLv = value; }
		}
		private string _content;
		[ProtoMember(6, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private int _time;
		/// <summary>
		/// time is a signed 32-bit int; values at or above 2^28 take five varint bytes after key
		/// 0x38.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
