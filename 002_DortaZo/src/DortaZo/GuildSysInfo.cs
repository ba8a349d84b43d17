/*
 * Records one guild personnel event: who acted, who was acted on and when. It is keyed by index
 * and type in fields 1 and 2 like the other guild content entries. Unlike GuildMemberInfo and
 * GuildReqCard, its player ids are strings, so both id fields are written length-prefixed.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A guild personnel event. pId and targetPId are player ids as text; targetPId is empty when no
	/// one is targeted.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildSysInfo")]
	public class GuildSysInfo : IExtensible
	{
		private int _index;
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private GuildContentType _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public GuildContentType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Comparing this with an int pId from GuildMemberInfo needs int.TryParse or int.ToString.
		/// TryParse returns false for text that is not a number instead of throwing.
		/// </summary>
		private string _pId;
		[ProtoMember(3, IsRequired = true, Name = @"pId", DataFormat = DataFormat.Default)]
		public string pId
		{
			get { return _pId; }
			set { _pId = value; }
		}
		private string _name;
		[ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// targetPId and targetName form a pair, and both are required, so both are written on
		/// every event.
		/// </summary>
		private string _targetPId;
		[ProtoMember(5, IsRequired = true, Name = @"targetPId", DataFormat = DataFormat.Default)]
		public string targetPId
		{
			get { return _targetPId; }
			set { _targetPId = value; }
		}
		private string _targetName;
		[ProtoMember(6, IsRequired = true, Name = @"targetName", DataFormat = DataFormat.Default)]
		public string targetName
		{
			get { return _targetName; }
			set { _targetName = value; }
		}
		/// <summary>
		/// time is an int like the other guild entries, unlike the long pushTime used by MailInfo.
		/// </summary>
		private int _time;
		[ProtoMember(7, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
