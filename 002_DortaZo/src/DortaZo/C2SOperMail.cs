/*
 * Protobuf-net request answering one mail: the token in field 1, the mail id in field 2 and the
 * isOk choice in field 3, with both ints sent as required varints.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Answers a mail: isOk 1 accepts (takes the reward or joins the guild), 0 refuses.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SOperMail")]
	public class C2SOperMail : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _mailId;
		[ProtoMember(2, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		private int _isOk;
		/// <summary>
		/// isOk is a plain int, not a bool, so no check here limits it to 0 or 1; a refusal is
		/// still written as 0x18 0x00 because the field is required.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.TwosComplement)]
		public int isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
