/*
 * One shop card as seven required int fields: two card ids, a unit price, three purchase counters
 * and a total price. Every value arrives as computed by the sender, and nothing here derives one
 * field from another.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A shop card: card group id, card table id, price, purchases left and the price of all of them.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"MallCardShow")]
	public class MallCardShow : IExtensible
	{
		private int _cardId;
		[ProtoMember(1, IsRequired = true, Name = @"cardId", DataFormat = DataFormat.TwosComplement)]
		public int cardId
		{
			get { return _cardId; }
			set { _cardId = value; }
		}
		private int _cardTId;
		[ProtoMember(2, IsRequired = true, Name = @"cardTId", DataFormat = DataFormat.TwosComplement)]
		public int cardTId
		{
			get { return _cardTId; }
			set { _cardTId = value; }
		}
		private int _price;
		[ProtoMember(3, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		/// <summary>
		/// buyNum, beLeftNum and beLeftNumMax are separate counters with no relation enforced.
		/// Changing beLeftNum does not adjust the others.
		/// </summary>
		private int _buyNum;
		[ProtoMember(4, IsRequired = true, Name = @"buyNum", DataFormat = DataFormat.TwosComplement)]
		public int buyNum
		{
			get { return _buyNum; }
			set { _buyNum = value; }
		}
		private int _beLeftNum;
		[ProtoMember(5, IsRequired = true, Name = @"beLeftNum", DataFormat = DataFormat.TwosComplement)]
		public int beLeftNum
		{
			get { return _beLeftNum; }
			set { _beLeftNum = value; }
		}
		private int _beLeftNumMax;
		[ProtoMember(6, IsRequired = true, Name = @"beLeftNumMax", DataFormat = DataFormat.TwosComplement)]
		public int beLeftNumMax
		{
			get { return _beLeftNumMax; }
			set { _beLeftNumMax = value; }
		}
		/// <summary>
		/// priceAll is its own field and is not recomputed from price, so it changes only when set
		/// directly.
		/// </summary>
		private int _priceAll;
		[ProtoMember(7, IsRequired = true, Name = @"priceAll", DataFormat = DataFormat.TwosComplement)]
		public int priceAll
		{
			get { return _priceAll; }
			set { _priceAll = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
