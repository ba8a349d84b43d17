/*
 * Protobuf-net request pairing the session token (field 1) with one integer id, hreoId, in field
 * 2; both are required.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Marks one PVE mail as read; hreoId carries the mail id.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SOpenPve")]
	public class C2SOpenPve : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _hreoId;
		/// <summary>
		/// Only the number 2 reaches the binary wire, so the peer sees just an int at that number
		/// whatever the member is called.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"hreoId", DataFormat = DataFormat.TwosComplement)]
		public int hreoId
		{
			get { return _hreoId; }
			set { _hreoId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
