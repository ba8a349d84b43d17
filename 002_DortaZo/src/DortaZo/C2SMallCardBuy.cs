/*
 * Protobuf-net request naming a card to buy: the session token as field 1, then cardId and type as
 * plain varints in fields 2 and 3.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Buys a shop card; type 1 is the card row of the shop.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SMallCardBuy")]
	public class C2SMallCardBuy : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _cardId;
		[ProtoMember(2, IsRequired = true, Name = @"cardId", DataFormat = DataFormat.TwosComplement)]
		public int cardId
		{
			get { return _cardId; }
			set { _cardId = value; }
		}
		private int _type;
		/// <summary>
		/// IsRequired makes protobuf-net write the value even when it is 0, so a type of 0 still
		/// reaches the reader instead of being dropped as a default.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
