/*
 * Protobuf-net contract for a server reply, which ProtobufHelper.Deserialize reads from the bytes
 * after the message id. Both fields are marked required, so protobuf-net writes them even at their
 * default values.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A shared battle video; delIndex is the entry it pushes out, or negative for none.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildVideoShare")]
	public class S2CGuildVideoShare : IExtensible
	{
		private GuildVideoShareInfo _videoShareInfo;
		[ProtoMember(1, IsRequired = true, Name = @"videoShareInfo", DataFormat = DataFormat.Default)]
		public GuildVideoShareInfo videoShareInfo
		{
			get { return _videoShareInfo; }
			set { _videoShareInfo = value; }
		}
		private int _delIndex;
		[ProtoMember(2, IsRequired = true, Name = @"delIndex", DataFormat = DataFormat.TwosComplement)]
		public int delIndex
		{
			get { return _delIndex; }
			set { _delIndex = value; }
		}
		/// <summary>
		/// Keeps any fields the contract does not declare, through IExtensible, instead of dropping
		/// them. It is only created when GetExtensionObject is asked with createIfMissing.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
