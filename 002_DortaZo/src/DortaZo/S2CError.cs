using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Error reply of any HTTP request, sent under message id 24000 in place of the expected reply.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CError")]
	public class S2CError : IExtensible
	{
		private ErrorCode _code;
		[ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode code
		{
			get { return _code; }
			set { _code = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
