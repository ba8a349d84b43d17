/*
 * Protobuf-net message describing one record. Fields 1 to 6 and 8 are required ints and strings,
 * field 7 is the repeated int list cards, and fields 9 to 11 are three optional guild fields that
 * fall back to 0 or "" when absent. Required fields are always written, while the optional ones
 * are skipped while they hold their defaults, so a record with no guild sends nothing for fields 9
 * to 11.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"GameChaData")]
	public class GameChaData : IExtensible
	{
		private int _userid;
		[ProtoMember(1, IsRequired = true, Name = @"userid", DataFormat = DataFormat.TwosComplement)]
		public int userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		private int _lv;
		[ProtoMember(2, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _type;
		[ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _side;
		[ProtoMember(4, IsRequired = true, Name = @"side", DataFormat = DataFormat.TwosComplement)]
		public int side
		{
			get { return _side; }
			set { _side = value; }
		}
		private string _name;
		[ProtoMember(5, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _power;
		[ProtoMember(6, IsRequired = true, Name = @"power", DataFormat = DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		/// <summary>
		/// Get-only and created with the object, so it is never null. Protobuf-net fills it by
		/// adding elements, and because IsPacked is not set, each int is written under its own tag
		/// 0x38.
		/// </summary>
		private readonly List<int> _cards = new List<int>();
		[ProtoMember(7, Name = @"cards", DataFormat = DataFormat.TwosComplement)]
		public List<int> cards
		{
			get { return _cards; }
		}
		private int _heroid;
		[ProtoMember(8, IsRequired = true, Name = @"heroid", DataFormat = DataFormat.TwosComplement)]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// The initializer, the DefaultValue attribute and IsRequired false work together: if
		/// guildid is set to 0 it is not written, and if a message without it is read it stays 0.
		/// </summary>
		private int _guildid = default(int);
		[ProtoMember(9, IsRequired = false, Name = @"guildid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int guildid
		{
			get { return _guildid; }
			set { _guildid = value; }
		}
		private string _guildname = string.Empty;
		[ProtoMember(10, IsRequired = false, Name = @"guildname", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guildname
		{
			get { return _guildname; }
			set { _guildname = value; }
		}
		private int _guildicon = default(int);
		[ProtoMember(11, IsRequired = false, Name = @"guildicon", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int guildicon
		{
			get { return _guildicon; }
			set { _guildicon = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
