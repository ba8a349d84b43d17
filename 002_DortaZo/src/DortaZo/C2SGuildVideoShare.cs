/*
 * Protobuf-net request with two required fields: a nested RecordTitleData message and the share
 * text.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Shares a battle record in the guild, with the sharer's words.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SGuildVideoShare")]
	public class C2SGuildVideoShare : IExtensible
	{
		private RecordTitleData _record;
		/// <summary>
		/// record is written as a length-prefixed sub-message, so its own contract decides the
		/// inner fields. The whole record is sent, not just an id.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"record", DataFormat = DataFormat.Default)]
		public RecordTitleData record
		{
			get { return _record; }
			set { _record = value; }
		}
		private string _shareContent;
		[ProtoMember(2, IsRequired = true, Name = @"shareContent", DataFormat = DataFormat.Default)]
		public string shareContent
		{
			get { return _shareContent; }
			set { _shareContent = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
