/*
 * Protobuf-net request for buying a gold offer: the session token in field 1 and goldsId as a
 * required varint in field 2, nothing else.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Buys a gold offer with gems.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SMallGoldsBuy")]
	public class C2SMallGoldsBuy : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _goldsId;
		/// <summary>
		/// Peers match this member by the number 2, not by the goldsId name, so both sides must
		/// keep the same number.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"goldsId", DataFormat = DataFormat.TwosComplement)]
		public int goldsId
		{
			get { return _goldsId; }
			set { _goldsId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
