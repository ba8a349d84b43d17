/*
 * One shop chest id and its price, both required ints. Unlike ItemShow's ChangeItem cost, the
 * price here is a bare number, and the message carries no currency.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A shop chest and its price.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"MallChestShow")]
	public class MallChestShow : IExtensible
	{
		private int _chestId;
		[ProtoMember(1, IsRequired = true, Name = @"chestId", DataFormat = DataFormat.TwosComplement)]
		public int chestId
		{
			get { return _chestId; }
			set { _chestId = value; }
		}
		private int _price;
		[ProtoMember(2, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
