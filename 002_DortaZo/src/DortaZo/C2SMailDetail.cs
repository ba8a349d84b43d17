/*
 * Protobuf-net request holding just the session token as field 1, a length-delimited UTF-8 string
 * whose wire key byte is 0x0A, that is (1 << 3) | 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Token-only request for the mail list.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SMailDetail")]
	public class C2SMailDetail : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
