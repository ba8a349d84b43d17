using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A member was promoted, demoted or kicked; sysInfoOptional carries a second change that came
	/// with it.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildMemberLvChange")]
	public class S2CGuildMemberLvChange : IExtensible
	{
		private GuildSysInfo _sysInfo;
		[ProtoMember(1, IsRequired = true, Name = @"sysInfo", DataFormat = DataFormat.Default)]
		public GuildSysInfo sysInfo
		{
			get { return _sysInfo; }
			set { _sysInfo = value; }
		}
		private GuildSysInfo _sysInfoOptional = null;
		[ProtoMember(2, IsRequired = false, Name = @"sysInfoOptional", DataFormat = DataFormat.Default)]
		public GuildSysInfo sysInfoOptional
		{
			get { return _sysInfoOptional; }
			set { _sysInfoOptional = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
