/*
 * Protobuf-net request with one required string field, token, numbered 1. The body carries nothing
 * else, so the message type alone tells which ranking is asked for.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Token-only request for last season's player ranking.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SLastPlayerRanking")]
	public class C2SLastPlayerRanking : IExtensible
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
