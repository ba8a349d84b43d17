/*
 * Protobuf-net request naming one mail by id: the token in field 1 and mailId as a required varint
 * in field 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Marks one mail as read.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SOpenMail")]
	public class C2SOpenMail : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _mailId;
		/// <summary>
		/// An id of 150 encodes as 0x10 0x96 0x01: the low seven bits with the continuation bit
		/// set, then the remaining bit.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
