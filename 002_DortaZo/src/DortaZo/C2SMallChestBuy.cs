/*
 * Protobuf-net request pairing the session token (field 1) with the chest to buy (field 2, a
 * varint); both members are marked required.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Buys a shop chest.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SMallChestBuy")]
	public class C2SMallChestBuy : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _chestId;
		/// <summary>
		/// TwosComplement is a plain varint: an id of 300 takes two bytes after the 0x10 key, while
		/// any negative id costs ten.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"chestId", DataFormat = DataFormat.TwosComplement)]
		public int chestId
		{
			get { return _chestId; }
			set { _chestId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
