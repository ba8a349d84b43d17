/*
 * Protobuf-net message holding a required token string and a required int payid, written under
 * tags 0x0A and 0x10.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"C2SReqOrderId")]
	public class C2SReqOrderId : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// payid is written even when it is 0, because IsRequired overrides the usual skipping of
		/// defaults.
		/// </summary>
		private int _payid;
		[ProtoMember(2, IsRequired = true, Name = @"payid", DataFormat = DataFormat.TwosComplement)]
		public int payid
		{
			get { return _payid; }
			set { _payid = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
