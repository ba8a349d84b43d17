/*
 * Protobuf-net message carrying a required token string and a repeated list of KeyValueStruct
 * entries. Unknown fields are kept in an extension object, so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"C2SChangeKeyValueList")]
	public class C2SChangeKeyValueList : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Get-only and never null. Deserializing into an existing instance adds to what the list
		/// already holds.
		/// </summary>
		private readonly List<KeyValueStruct> _list = new List<KeyValueStruct>();
		[ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
		public List<KeyValueStruct> list
		{
			get { return _list; }
		}
		
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
