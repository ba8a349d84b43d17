/*
 * Protobuf-net message with a required int uid, a repeated KeyValueStruct list and a required int
 * arena. The list has the same element type as the list in C2SChangeKeyValueList.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"S2CChangeKeyValueList")]
	public class S2CChangeKeyValueList : IExtensible
	{
		private int _uid;
		[ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		/// <summary>
		/// Each KeyValueStruct is written as its own length-prefixed sub-message under field 2.
		/// Deserializing into an existing instance adds to what the list already holds.
		/// </summary>
		private readonly List<KeyValueStruct> _list = new List<KeyValueStruct>();
		[ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
		public List<KeyValueStruct> list
		{
			get { return _list; }
		}
		private int _arena;
		[ProtoMember(3, IsRequired = true, Name = @"arena", DataFormat = DataFormat.TwosComplement)]
		public int arena
		{
			get { return _arena; }
			set { _arena = value; }
		}
		
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
