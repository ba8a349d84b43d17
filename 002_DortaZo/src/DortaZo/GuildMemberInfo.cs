/*
 * Describes one guild member as seven required protobuf-net fields. It is the entry type of the
 * GuildInfo.member list, where each instance is nested as its own length-prefixed record.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One guild member.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildMemberInfo")]
	public class GuildMemberInfo : IExtensible
	{
		/// <summary>
		/// pId is an int here, while GuildSysInfo carries player ids as strings. Matching a member
		/// to a personnel event needs a conversion such as pId.ToString().
		/// </summary>
		private int _pId;
		[ProtoMember(1, IsRequired = true, Name = @"pId", DataFormat = DataFormat.TwosComplement)]
		public int pId
		{
			get { return _pId; }
			set { _pId = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _icon;
		[ProtoMember(3, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private int _lv;
		[ProtoMember(4, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _trophy;
		[ProtoMember(5, IsRequired = true, Name = @"trophy", DataFormat = DataFormat.TwosComplement)]
		public int trophy
		{
			get { return _trophy; }
			set { _trophy = value; }
		}
		/// <summary>
		/// The enum is written as its underlying integer. Renumbering GuildMemberLv members changes
		/// what existing data decodes to, while renaming them does not.
		/// </summary>
		private GuildMemberLv _memberLv;
		[ProtoMember(6, IsRequired = true, Name = @"memberLv", DataFormat = DataFormat.TwosComplement)]
		public GuildMemberLv memberLv
		{
			get { return _memberLv; }
			set { _memberLv = value; }
		}
		/// <summary>
		/// donated is written even when 0, because every field in this message is required.
		/// </summary>
		private int _donated;
		[ProtoMember(7, IsRequired = true, Name = @"donated", DataFormat = DataFormat.TwosComplement)]
		public int donated
		{
			get { return _donated; }
			set { _donated = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
