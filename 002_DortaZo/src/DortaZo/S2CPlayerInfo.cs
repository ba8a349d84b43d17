/*
 * Describes a player profile as one flat protobuf-net message: eighteen required scalar fields
 * under tags 1 to 18, plus a repeated cardDeck under tag 19. Because every scalar is required,
 * each one is written even when it is 0 or an empty string, so the set of keys on the wire does
 * not depend on the values. Strings are length-prefixed UTF-8 and ints are plain varints. Tags the
 * class does not declare are kept in extensionObject rather than dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Another player's profile.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CPlayerInfo")]
	public class S2CPlayerInfo : IExtensible
	{
		/// <summary>
		/// name, guildName and playerTag stay null until assigned. After deserialization they hold
		/// whatever string the sender wrote, which can be empty.
		/// </summary>
		private string _name;
		[ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level;
		[ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _arean;
		[ProtoMember(3, IsRequired = true, Name = @"arean", DataFormat = DataFormat.TwosComplement)]
		public int arean
		{
			get { return _arean; }
			set { _arean = value; }
		}
		private int _trophy;
		[ProtoMember(4, IsRequired = true, Name = @"trophy", DataFormat = DataFormat.TwosComplement)]
		public int trophy
		{
			get { return _trophy; }
			set { _trophy = value; }
		}
		private int _guildId;
		[ProtoMember(5, IsRequired = true, Name = @"guildId", DataFormat = DataFormat.TwosComplement)]
		public int guildId
		{
			get { return _guildId; }
			set { _guildId = value; }
		}
		/// <summary>
		/// guildLv and state are typed as GuildMemberLv and PlayerState rather than int. guildLv is
		/// encoded with TwosComplement while state uses DataFormat.Default, so these two typed
		/// fields are written under different format settings.
		/// </summary>
		private GuildMemberLv _guildLv;
		[ProtoMember(6, IsRequired = true, Name = @"guildLv", DataFormat = DataFormat.TwosComplement)]
		public GuildMemberLv guildLv
		{
			get { return _guildLv; }
			set { _guildLv = value; }
		}
		private string _guildName;
		[ProtoMember(7, IsRequired = true, Name = @"guildName", DataFormat = DataFormat.Default)]
		public string guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}
		private int _guildIcon;
		[ProtoMember(8, IsRequired = true, Name = @"guildIcon", DataFormat = DataFormat.TwosComplement)]
		public int guildIcon
		{
			get { return _guildIcon; }
			set { _guildIcon = value; }
		}
		private PlayerState _state;
		[ProtoMember(9, IsRequired = true, Name = @"state", DataFormat = DataFormat.Default)]
		public PlayerState state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _hero;
		[ProtoMember(10, IsRequired = true, Name = @"hero", DataFormat = DataFormat.TwosComplement)]
		public int hero
		{
			get { return _hero; }
			set { _hero = value; }
		}
		private int _heroLv;
		[ProtoMember(11, IsRequired = true, Name = @"heroLv", DataFormat = DataFormat.TwosComplement)]
		public int heroLv
		{
			get { return _heroLv; }
			set { _heroLv = value; }
		}
		private int _heroExp;
		[ProtoMember(12, IsRequired = true, Name = @"heroExp", DataFormat = DataFormat.TwosComplement)]
		public int heroExp
		{
			get { return _heroExp; }
			set { _heroExp = value; }
		}
		private string _playerTag;
		[ProtoMember(13, IsRequired = true, Name = @"playerTag", DataFormat = DataFormat.Default)]
		public string playerTag
		{
			get { return _playerTag; }
			set { _playerTag = value; }
		}
		private int _alwaysUsedCard;
		[ProtoMember(14, IsRequired = true, Name = @"alwaysUsedCard", DataFormat = DataFormat.TwosComplement)]
		public int alwaysUsedCard
		{
			get { return _alwaysUsedCard; }
			set { _alwaysUsedCard = value; }
		}
		private int _lastRanking;
		[ProtoMember(15, IsRequired = true, Name = @"lastRanking", DataFormat = DataFormat.TwosComplement)]
		public int lastRanking
		{
			get { return _lastRanking; }
			set { _lastRanking = value; }
		}
		/// <summary>
		/// From tag 16 on, the field key needs two bytes. For example, tag 16 as a varint key is 16
		/// &lt;&lt; 3 = 128, which no longer fits in seven bits, while tags 1 to 15 fit in one
		/// byte.
		/// </summary>
		private int _bestRaceRank;
		[ProtoMember(16, IsRequired = true, Name = @"bestRaceRank", DataFormat = DataFormat.TwosComplement)]
		public int bestRaceRank
		{
			get { return _bestRaceRank; }
			set { _bestRaceRank = value; }
		}
		private int _legendTrophy;
		[ProtoMember(17, IsRequired = true, Name = @"legendTrophy", DataFormat = DataFormat.TwosComplement)]
		public int legendTrophy
		{
			get { return _legendTrophy; }
			set { _legendTrophy = value; }
		}
		private int _icon;
		[ProtoMember(18, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// cardDeck is repeated and not packed, so each card id is written with its own key. For
		/// example, a five-card deck costs five two-byte keys (tag 19 gives 19 &lt;&lt; 3 = 152)
		/// plus the varints of the ids. An empty deck writes nothing and reads back as an empty
		/// list.
		/// </summary>
		private readonly List<int> _cardDeck = new List<int>();
		[ProtoMember(19, Name = @"cardDeck", DataFormat = DataFormat.TwosComplement)]
		public List<int> cardDeck
		{
			get { return _cardDeck; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
