/*
 * Holds one friendly-battle entry as a protobuf-net message with four required fields read and
 * written by field number. It also has an extension store that keeps unknown fields from the wire
 * so they survive a read and a rewrite.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A friendly battle in progress (FIGHT) or finished (FIGHT_FINISH), with its record.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildFightInfo")]
	public class GuildFightInfo : IExtensible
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
		/// <summary>
		/// record is written as a nested, length-prefixed RecordTitleData message under field 3.
		/// GuildVideoShareInfo carries the same type under field 6.
		/// </summary>
		private RecordTitleData _record;
		[ProtoMember(3, IsRequired = true, Name = @"record", DataFormat = DataFormat.Default)]
		public RecordTitleData record
		{
			get { return _record; }
			set { _record = value; }
		}
		private int _time;
		[ProtoMember(4, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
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
