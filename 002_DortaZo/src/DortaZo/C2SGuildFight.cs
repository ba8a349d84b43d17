/*
 * Protobuf-net request whose only field is the required int index, numbered 1. Unlike the
 * token-bearing requests it carries no token, so only the index goes into the body.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Accepts the friendly battle request at index.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SGuildFight")]
	public class C2SGuildFight : IExtensible
	{
		private int _index;
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
