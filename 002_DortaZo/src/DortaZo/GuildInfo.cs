/*
 * Carries a guild's settings, totals and member roster as one protobuf-net message. icon, des,
 * type and reqTrophies also appear in GuildInfoSet, but there they are numbered 1 to 4 instead of
 * 3, 5, 6 and 7. Copying between the two messages must therefore go property by property, not by
 * reusing bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A guild and its members.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildInfo")]
	public class GuildInfo : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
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
		private string _tag;
		[ProtoMember(4, IsRequired = true, Name = @"tag", DataFormat = DataFormat.Default)]
		public string tag
		{
			get { return _tag; }
			set { _tag = value; }
		}
		private string _des;
		[ProtoMember(5, IsRequired = true, Name = @"des", DataFormat = DataFormat.Default)]
		public string des
		{
			get { return _des; }
			set { _des = value; }
		}
		private GuildType _type;
		[ProtoMember(6, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public GuildType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _reqTrophies;
		[ProtoMember(7, IsRequired = true, Name = @"reqTrophies", DataFormat = DataFormat.TwosComplement)]
		public int reqTrophies
		{
			get { return _reqTrophies; }
			set { _reqTrophies = value; }
		}
		private int _score;
		[ProtoMember(8, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _donationWeek;
		[ProtoMember(9, IsRequired = true, Name = @"donationWeek", DataFormat = DataFormat.TwosComplement)]
		public int donationWeek
		{
			get { return _donationWeek; }
			set { _donationWeek = value; }
		}
		/// <summary>
		/// The list is readonly and has only a getter. protobuf-net fills it by adding items on
		/// read, and callers change the roster with Add, Remove or Clear. It is never null, so a
		/// guild with no members has an empty list.
		/// </summary>
		private readonly List<GuildMemberInfo> _member = new List<GuildMemberInfo>();
		/// <summary>
		/// Each member is written as its own length-prefixed entry under field 10, in list order.
		/// Order and duplicates therefore survive a round trip, and an empty list writes nothing
		/// because the field is repeated, not required.
		/// </summary>
		[ProtoMember(10, Name = @"member", DataFormat = DataFormat.Default)]
		public List<GuildMemberInfo> member
		{
			get { return _member; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
