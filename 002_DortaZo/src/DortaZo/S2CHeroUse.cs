/*
 * Holds two required ints: deck under tag 1 and heroId under tag 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The hero now in the deck.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CHeroUse")]
	public class S2CHeroUse : IExtensible
	{
		private int _deck;
		/// <summary>
		/// For example, deck 2 with heroId 105 encodes as 0x08 0x02 0x10 0x69. Both fields are sent
		/// even when they are 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"deck", DataFormat = DataFormat.TwosComplement)]
		public int deck
		{
			get { return _deck; }
			set { _deck = value; }
		}
		private int _heroId;
		[ProtoMember(2, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
