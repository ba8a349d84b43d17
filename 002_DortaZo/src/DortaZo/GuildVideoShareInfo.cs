/*
 * Describes a battle video share posted to the guild, keyed by index and type like the other guild
 * content entries. It holds the poster's int pId and name, their share text, the battle's record
 * header and a time, all required.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A battle video shared in the guild.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildVideoShareInfo")]
	public class GuildVideoShareInfo : IExtensible
	{
		private int _index;
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private GuildContentType _type;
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
		/// <summary>
		/// shareContent is free text written as length-prefixed UTF-8, separate from the record
		/// below.
		/// </summary>
		private string _shareContent;
		[ProtoMember(5, IsRequired = true, Name = @"shareContent", DataFormat = DataFormat.Default)]
		public string shareContent
		{
			get { return _shareContent; }
			set { _shareContent = value; }
		}
		/// <summary>
		/// record is the same RecordTitleData type GuildFightInfo carries under field 3, so code
		/// that reads one record can read the other. Here it sits under field 6.
		/// </summary>
		private RecordTitleData _record;
		[ProtoMember(6, IsRequired = true, Name = @"record", DataFormat = DataFormat.Default)]
		public RecordTitleData record
		{
			get { return _record; }
			set { _record = value; }
		}
		private int _time;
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
