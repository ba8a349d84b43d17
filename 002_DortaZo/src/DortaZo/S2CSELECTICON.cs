/*
 * Carries one required int id under tag 1. An id of 0 is still written, so the message is never
 * empty on the wire. Any id from 0 to 127 takes two bytes: the key 0x08 and one varint byte.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The head portrait now selected.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CSELECTICON")]
	public class S2CSELECTICON : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
