/*
 * Protobuf-net request with six required fields numbered 1 to 6: token, name, badge icon id,
 * description, guild type and trophy requirement.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Creates a guild; icon is the head portrait id of the badge.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SGuildCreate")]
	public class C2SGuildCreate : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// The name and description go over the wire unchanged; this class does no length or
		/// content check.
		/// </summary>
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
		private string _des;
		[ProtoMember(4, IsRequired = true, Name = @"des", DataFormat = DataFormat.Default)]
		public string des
		{
			get { return _des; }
			set { _des = value; }
		}
		private GuildType _type;
		/// <summary>
		/// GuildType is written as its numeric value, so both sides must number the enum the same
		/// way.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public GuildType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _reqTrophies;
		/// <summary>
		/// The field is required, so a requirement of 0 is still sent explicitly.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = @"reqTrophies", DataFormat = DataFormat.TwosComplement)]
		public int reqTrophies
		{
			get { return _reqTrophies; }
			set { _reqTrophies = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
