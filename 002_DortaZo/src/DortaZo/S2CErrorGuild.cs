/*
 * Carries one ErrorCodeGuild value under tag 1. Because the field is required, it is written as
 * the enum's integer varint even when that integer is 0.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Error of a guild socket request.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CErrorGuild")]
	public class S2CErrorGuild : IExtensible
	{
		private ErrorCodeGuild _code;
		[ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCodeGuild code
		{
			get { return _code; }
			set { _code = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
