/*
 * Protobuf-net request choosing one portrait by numeric id: the session token in field 1 and the
 * id as a required varint in field 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Selects the player's head portrait.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SSELECTICON")]
	public class C2SSELECTICON : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _id;
		/// <summary>
		/// An id of 1 encodes as the two bytes 0x10 0x01 after the token.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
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
