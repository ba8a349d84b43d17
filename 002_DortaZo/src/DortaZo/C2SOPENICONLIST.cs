/*
 * Protobuf-net request whose only member is the session token, field 1, written as a
 * length-prefixed UTF-8 string.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Token-only request for the unlocked head portraits.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SOPENICONLIST")]
	public class C2SOPENICONLIST : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Stays null until protobuf-net needs to record fields this class does not declare.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
