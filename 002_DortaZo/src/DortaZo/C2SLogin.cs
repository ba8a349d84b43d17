using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Login request; the token is the one returned by the SDK check.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SLogin")]
	public class C2SLogin : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
