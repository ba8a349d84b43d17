/*
 * Protobuf-net request with three required fields: token, deck number and hero id, numbered 1 to
 * 3.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Puts a hero into a deck.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SHeroUse")]
	public class C2SHeroUse : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _deck;
		/// <summary>
		/// deck and heroId are plain ints with no range check in this class; any value set is sent
		/// as is, and zero is still written because both are required.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"deck", DataFormat = DataFormat.TwosComplement)]
		public int deck
		{
			get { return _deck; }
			set { _deck = value; }
		}
		private int _heroId;
		[ProtoMember(3, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// Keeps wire fields this class does not declare.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
