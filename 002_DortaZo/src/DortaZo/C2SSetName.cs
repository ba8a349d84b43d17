/*
 * Protobuf-net request with two required strings: the session token in field 1 and the new name in
 * field 2, both length-delimited UTF-8.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Renames the player.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SSetName")]
	public class C2SSetName : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private string _newName;
		/// <summary>
		/// No length or content check happens here; the name is sent as given, under key byte 0x12,
		/// that is (2 &lt;&lt; 3) | 2.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"newName", DataFormat = DataFormat.Default)]
		public string newName
		{
			get { return _newName; }
			set { _newName = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
