/*
 * Protobuf-net request with a single required int, guildId, as field 1 and no token. A guildId of
 * 0 is still written, because the field is required.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Asks for the score of the guild guildId.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SGuildScore")]
	public class C2SGuildScore : IExtensible
	{
		private int _guildId;
		[ProtoMember(1, IsRequired = true, Name = @"guildId", DataFormat = DataFormat.TwosComplement)]
		public int guildId
		{
			get { return _guildId; }
			set { _guildId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
