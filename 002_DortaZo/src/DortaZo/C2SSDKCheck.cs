/*
 * Protobuf-net login-check message with four required strings, accessId, username, Token and
 * channelId, in fields 1 to 4; unlike the other requests it has no lower-case token member.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Checks the SDK login and makes the account on first login. Token is the SDK's token, not the
	/// game token.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SSDKCheck")]
	public class C2SSDKCheck : IExtensible
	{
		private string _accessId;
		[ProtoMember(1, IsRequired = true, Name = @"accessId", DataFormat = DataFormat.Default)]
		public string accessId
		{
			get { return _accessId; }
			set { _accessId = value; }
		}
		private string _username;
		[ProtoMember(2, IsRequired = true, Name = @"username", DataFormat = DataFormat.Default)]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}
		private string _Token;
		/// <summary>
		/// The upper-case Token differs in case from the token member of the other requests and
		/// sits at number 3, not 1.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"Token", DataFormat = DataFormat.Default)]
		public string Token
		{
			get { return _Token; }
			set { _Token = value; }
		}
		private string _channelId;
		/// <summary>
		/// channelId is a string, not an int, so it is length-delimited on the wire with key byte
		/// 0x22, that is (4 &lt;&lt; 3) | 2.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"channelId", DataFormat = DataFormat.Default)]
		public string channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
