/*
 * Combines a repeated GuildSysInfo list under tag 1 with a required int leaderPId under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A member left; a second entry tells who leads the guild now.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildLeave")]
	public class S2CGuildLeave : IExtensible
	{
		/// <summary>
		/// The list is getter-only and never null; an empty list writes nothing, and reading
		/// appends to it.
		/// </summary>
		private readonly List<GuildSysInfo> _sysInfo = new List<GuildSysInfo>();
		[ProtoMember(1, Name = @"sysInfo", DataFormat = DataFormat.Default)]
		public List<GuildSysInfo> sysInfo
		{
			get { return _sysInfo; }
		}
		private int _leaderPId;
		/// <summary>
		/// leaderPId is written even when it is 0, as 0x10 0x00.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"leaderPId", DataFormat = DataFormat.TwosComplement)]
		public int leaderPId
		{
			get { return _leaderPId; }
			set { _leaderPId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
