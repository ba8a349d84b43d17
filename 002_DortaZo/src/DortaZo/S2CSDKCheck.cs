/*
 * Protobuf-net contract for the SDK check reply; its token is the one the client then sends in
 * C2SLogin. Both fields are marked required, so they are written even when empty or zero.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to the SDK check: the game token and the account result flag.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CSDKCheck")]
	public class S2CSDKCheck : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _resFlag;
		[ProtoMember(2, IsRequired = true, Name = @"resFlag", DataFormat = DataFormat.TwosComplement)]
		public int resFlag
		{
			get { return _resFlag; }
			set { _resFlag = value; }
		}
		/// <summary>
		/// Fields this contract does not declare are kept here instead of being lost.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
