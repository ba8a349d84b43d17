/*
 * Protobuf-net message holding a single required int id; IsRequired makes protobuf-net write it
 * even when it is 0, as tag 0x08 followed by a zero byte.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"C2SGameUserFacialChat")]
	public class C2SGameUserFacialChat : IExtensible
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
