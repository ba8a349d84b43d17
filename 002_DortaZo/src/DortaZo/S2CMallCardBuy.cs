/*
 * Bundles a required MallCardShow, a required CardInfo, and a repeated ChangeItem cost list under
 * tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to a card purchase: the shop card, the card as owned now and what it cost.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallCardBuy")]
	public class S2CMallCardBuy : IExtensible
	{
		private MallCardShow _mallCard;
		/// <summary>
		/// Nested messages are written length-prefixed: tag 1 uses tag byte 0x0A and tag 2 uses
		/// 0x12.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"mallCard", DataFormat = DataFormat.Default)]
		public MallCardShow mallCard
		{
			get { return _mallCard; }
			set { _mallCard = value; }
		}
		private CardInfo _cardInfo;
		[ProtoMember(2, IsRequired = true, Name = @"cardInfo", DataFormat = DataFormat.Default)]
		public CardInfo cardInfo
		{
			get { return _cardInfo; }
			set { _cardInfo = value; }
		}
		/// <summary>
		/// costItem has no setter, so reading appends to it, and an empty list writes nothing.
		/// </summary>
		private readonly List<ChangeItem> _costItem = new List<ChangeItem>();
		[ProtoMember(3, Name = @"costItem", DataFormat = DataFormat.Default)]
		public List<ChangeItem> costItem
		{
			get { return _costItem; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
