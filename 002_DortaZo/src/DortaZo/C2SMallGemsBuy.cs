/*
 * Protobuf-net request with the session token in field 1 and the chosen offer id, gewsId, as a
 * required varint in field 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Buys a gem offer.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SMallGemsBuy")]
	public class C2SMallGemsBuy : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Only the number 2 is on the binary wire, so the member name gewsId does not change the
		/// encoded bytes.
		/// </summary>
		private int _gewsId;
		[ProtoMember(2, IsRequired = true, Name = @"gewsId", DataFormat = DataFormat.TwosComplement)]
		public int gewsId
		{
			get { return _gewsId; }
			set { _gewsId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
