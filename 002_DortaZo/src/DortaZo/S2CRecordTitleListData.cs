/*
 * Pairs a required userid with a repeated list of RecordTitleData under tag 2. userid is a signed
 * 32-bit varint. The records list starts empty and fills only as entries are read, so a message
 * without records gives zero entries, not null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The battle records of the player userid.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CRecordTitleListData")]
	public class S2CRecordTitleListData : IExtensible
	{
		private int _userid;
		[ProtoMember(1, IsRequired = true, Name = @"userid", DataFormat = DataFormat.TwosComplement)]
		public int userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		private readonly List<RecordTitleData> _records = new List<RecordTitleData>();
		[ProtoMember(2, Name = @"records", DataFormat = DataFormat.Default)]
		public List<RecordTitleData> records
		{
			get { return _records; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
