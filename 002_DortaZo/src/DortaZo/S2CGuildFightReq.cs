/*
 * Wraps one required GuildFightReqInfo, written as a length-prefixed nested message under tag 1,
 * with tag byte 0x0A.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A member asks for a friendly battle.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildFightReq")]
	public class S2CGuildFightReq : IExtensible
	{
		private GuildFightReqInfo _fightReq;
		[ProtoMember(1, IsRequired = true, Name = @"fightReq", DataFormat = DataFormat.Default)]
		public GuildFightReqInfo fightReq
		{
			get { return _fightReq; }
			set { _fightReq = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
