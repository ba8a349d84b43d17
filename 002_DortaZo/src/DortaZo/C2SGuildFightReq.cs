/*
 * Protobuf-net request with one required string, content, as field 1 and no token. The text is
 * passed on as set, with no length check in this class.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Puts up a friendly battle request with its message.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SGuildFightReq")]
	public class C2SGuildFightReq : IExtensible
	{
		private string _content;
		[ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
