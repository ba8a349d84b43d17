/*
 * Describes one fighter in a battle record: eight required scalars, a repeated int cards list, and
 * an optional nested RecordNpcExtData. RecordTitleData holds these in its fighters list, and any
 * unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One fighter of a battle record; npcext is set only for an NPC.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"RecordUserData")]
	public class RecordUserData : IExtensible
	{
		private int _userid;
		[ProtoMember(1, IsRequired = true, Name = @"userid", DataFormat = DataFormat.TwosComplement)]
		public int userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		private string _uname;
		[ProtoMember(2, IsRequired = true, Name = @"uname", DataFormat = DataFormat.Default)]
		public string uname
		{
			get { return _uname; }
			set { _uname = value; }
		}
		private int _lv;
		/// <summary>
		/// Required ints such as lv, tropy and guildid are written even when 0, so a reader always
		/// receives them.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _tropy;
		[ProtoMember(4, IsRequired = true, Name = @"tropy", DataFormat = DataFormat.TwosComplement)]
		public int tropy
		{
			get { return _tropy; }
			set { _tropy = value; }
		}
		private int _winstar;
		[ProtoMember(5, IsRequired = true, Name = @"winstar", DataFormat = DataFormat.TwosComplement)]
		public int winstar
		{
			get { return _winstar; }
			set { _winstar = value; }
		}
		private int _guildid;
		[ProtoMember(6, IsRequired = true, Name = @"guildid", DataFormat = DataFormat.TwosComplement)]
		public int guildid
		{
			get { return _guildid; }
			set { _guildid = value; }
		}
		private string _guildname;
		[ProtoMember(7, IsRequired = true, Name = @"guildname", DataFormat = DataFormat.Default)]
		public string guildname
		{
			get { return _guildname; }
			set { _guildname = value; }
		}
		private int _guildicon;
		[ProtoMember(8, IsRequired = true, Name = @"guildicon", DataFormat = DataFormat.TwosComplement)]
		public int guildicon
		{
			get { return _guildicon; }
			set { _guildicon = value; }
		}
		/// <summary>
		/// cards is not marked IsPacked, so each id goes out under its own tag. For example, cards
		/// 3 and 7 encode as 0x48 0x03 0x48 0x07. An empty list writes nothing, and reading appends
		/// to the existing list.
		/// </summary>
		private readonly List<int> _cards = new List<int>();
		[ProtoMember(9, Name = @"cards", DataFormat = DataFormat.TwosComplement)]
		public List<int> cards
		{
			get { return _cards; }
		}
		/// <summary>
		/// npcext is optional and null by default. A null value is left out of the output, and a
		/// message without tag 10 leaves it null, so readers must check for null before using it.
		/// </summary>
		private RecordNpcExtData _npcext = null;
		[ProtoMember(10, IsRequired = false, Name = @"npcext", DataFormat = DataFormat.Default)]
		public RecordNpcExtData npcext
		{
			get { return _npcext; }
			set { _npcext = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
