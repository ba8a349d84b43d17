/*
 * Pairs a required nested GuildFightInfo, written length-prefixed under tag 1, with a required int
 * delIndex under tag 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A friendly battle started or finished; delIndex is the chat entry it replaces.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildFight")]
	public class S2CGuildFight : IExtensible
	{
		private GuildFightInfo _fightInfo;
		[ProtoMember(1, IsRequired = true, Name = @"fightInfo", DataFormat = DataFormat.Default)]
		public GuildFightInfo fightInfo
		{
			get { return _fightInfo; }
			set { _fightInfo = value; }
		}
		private int _delIndex;
		/// <summary>
		/// delIndex is sent even when it is 0, so 0 arrives as a real value rather than as a sign
		/// that the field is absent.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"delIndex", DataFormat = DataFormat.TwosComplement)]
		public int delIndex
		{
			get { return _delIndex; }
			set { _delIndex = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
