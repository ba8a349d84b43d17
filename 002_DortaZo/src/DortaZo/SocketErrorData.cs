/*
 * Protobuf-net message carrying a single required SocketErrorCode enum, written as its integer
 * value in varint form under tag 0x08, plus an extension store for undeclared fields.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"SocketErrorData")]
	public class SocketErrorData : IExtensible
	{
		private SocketErrorCode _code;
		[ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
		public SocketErrorCode code
		{
			get { return _code; }
			set { _code = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
