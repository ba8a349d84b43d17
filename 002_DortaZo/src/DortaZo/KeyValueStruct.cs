/*
 * Protobuf-net message holding one required int key and one required int value. It is the list
 * element type for C2SChangeKeyValueList and S2CChangeKeyValueList.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"KeyValueStruct")]
	public class KeyValueStruct : IExtensible
	{
		private int _key;
		[ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.TwosComplement)]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		private int _value;
		[ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			// Inside this setter, value is the implicit setter parameter, not the property of the
			// same name.
			set { _value = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
