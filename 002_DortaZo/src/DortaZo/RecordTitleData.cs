/*
 * Describes one battle record: a string id, two required ints, and a repeated list of
 * RecordUserData fighters under tag 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One battle record: its id, time, trophies won and the two fighters.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"RecordTitleData")]
	public class RecordTitleData : IExtensible
	{
		private string _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _stamp;
		[ProtoMember(2, IsRequired = true, Name = @"stamp", DataFormat = DataFormat.TwosComplement)]
		public int stamp
		{
			get { return _stamp; }
			set { _stamp = value; }
		}
		private int _gettropy;
		/// <summary>
		/// gettropy is a plain varint int, written even when 0; a negative value would take ten
		/// bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"gettropy", DataFormat = DataFormat.TwosComplement)]
		public int gettropy
		{
			get { return _gettropy; }
			set { _gettropy = value; }
		}
		/// <summary>
		/// The list has no setter, so protobuf-net fills it by appending. Each fighter arrives as a
		/// length-prefixed RecordUserData after tag byte 0x22. Reading into an object that already
		/// holds fighters adds to them rather than replacing them.
		/// </summary>
		private readonly List<RecordUserData> _fighters = new List<RecordUserData>();
		[ProtoMember(4, Name = @"fighters", DataFormat = DataFormat.Default)]
		public List<RecordUserData> fighters
		{
			get { return _fighters; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
