/*
 * Gives each message kind a fixed integer id by declaring one int-backed enum in which every
 * member has an explicit value. The enum carries protobuf-net attributes, so it can appear as a
 * field in serialized contracts, and on the wire it is carried as its integer value. The numbers
 * fall into bands by magnitude: 101 to 104, 201 to 203, the 1000s through 5000s, 10001 to 10004,
 * 20000 to 21000, 22000 to 25001, and 30001 upward, with MSGID_MAX the largest. Several bands are
 * bracketed by MIN and MAX members, which are ids in their own right. Members are not declared in
 * numeric order, so only the assigned numbers, never positions, decide each id.
 */
using System.Security;
using ProtoBuf;

	namespace DortaZo
	{
		/// <summary>
		/// The contract name equals the C# type name. Each member below states its number twice,
		/// once in the ProtoEnum Value and once in its C# initializer, and its name twice, in the
		/// ProtoEnum Name and as the identifier. In every attributed member shown, both copies
		/// agree, and no two members share a value. Adding or editing a member means keeping both
		/// copies equal and picking a number not used anywhere in the enum, including bands
		/// declared far below.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"MsgCmdDef")]
		public enum MsgCmdDef
		{
				
			/// <summary>
			/// Values 201 to 203 are the only ones between 105 and 1000. No MIN or MAX members
			/// bound them, so nothing in the enum marks where this band ends.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_CLIENT_CLOSED", Value=201)]
			MSGID_CLIENT_CLOSED = 201,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_MODULE_CONNECTED", Value=202)]
			MSGID_MODULE_CONNECTED = 202,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_CLIENT_RELOGINED", Value=203)]
			MSGID_CLIENT_RELOGINED = 203,
				
			/// <summary>
			/// MSGID_TOKEN_RESPONSE (1002) is declared before MSGID_TOKEN_REG (1001). Because every
			/// value is set explicitly, swapping or reordering these lines changes no number. Band
			/// 1001 to 1004 has no bracketing markers, and 1005 is the next unused value.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TOKEN_RESPONSE", Value=1002)]
			MSGID_TOKEN_RESPONSE = 1002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TOKEN_REG", Value=1001)]
			MSGID_TOKEN_REG = 1001,
				
			/// <summary>
			/// The guild request and response pair take 1003 and 1004, right after the two token
			/// ids. All four 100x ids lie below the team band's MSGID_TO_TEAM_MIN (2000).
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TOKEN_GUILD_REQ", Value=1003)]
			MSGID_TOKEN_GUILD_REQ = 1003,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TOKEN_GUILD_RESPONSE", Value=1004)]
			MSGID_TOKEN_GUILD_RESPONSE = 1004,
				
			/// <summary>
			/// MSGID_TO_GAME_MIN (4000) and MSGID_TO_GAME_MAX (4100) bracket the three game
			/// requests 4001 to 4003. A new id that must sit strictly between the two markers has
			/// to come from 4004 to 4099. The markers are members with values of their own, not
			/// just limits.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_GAME_MIN", Value=4000)]
			MSGID_TO_GAME_MIN = 4000,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GAME_PUT_ITEM", Value=4001)]
			MSGID_C2S_GAME_PUT_ITEM = 4001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GAME_USER_READY", Value=4002)]
			MSGID_C2S_GAME_USER_READY = 4002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GAME_FACIAL_CHAT", Value=4003)]
			MSGID_C2S_GAME_FACIAL_CHAT = 4003,
				
			/// <summary>
			/// 4100 is declared after the ids it bounds and belongs to no request. Its value is one
			/// above the bracketed span 4001 to 4099.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_GAME_MAX", Value=4100)]
			MSGID_TO_GAME_MAX = 4100,
				
			/// <summary>
			/// The team band is declared after the game band, though its numbers are lower. It runs
			/// from MSGID_TO_TEAM_MIN (2000) to MSGID_TO_TEAM_MAX (2100), with only 2001 and 2002
			/// inside and 2003 to 2099 unused.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_TEAM_MIN", Value=2000)]
			MSGID_TO_TEAM_MIN = 2000,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_ENTER_TEAM", Value=2001)]
			MSGID_C2S_ENTER_TEAM = 2001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_CANCEL_TEAM", Value=2002)]
			MSGID_C2S_CANCEL_TEAM = 2002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_TEAM_MAX", Value=2100)]
			MSGID_TO_TEAM_MAX = 2100,
				
			/// <summary>
			/// Ids 3001 to 3003 and 3101 to 3104 have no MIN or MAX members. They lie above
			/// MSGID_TO_TEAM_MAX (2100) and below MSGID_TO_GAME_MIN (4000), so they fall outside
			/// both bracketed ranges.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_ALLOCATE_GAMEROOM", Value=3001)]
			MSGID_ALLOCATE_GAMEROOM = 3001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_GAMEROOM_RESPONSE", Value=3002)]
			MSGID_GAMEROOM_RESPONSE = 3002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_GAMEROOM_FINISH", Value=3003)]
			MSGID_GAMEROOM_FINISH = 3003,
				
			/// <summary>
			/// The record ids take the next hundred, 3101 to 3104. A request and its response sit
			/// on adjacent values, 3101 and 3102, followed by 3103 and 3104.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_NEW_RECORDID_REQ", Value=3101)]
			MSGID_NEW_RECORDID_REQ = 3101,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_NEW_RECORDID_RES", Value=3102)]
			MSGID_NEW_RECORDID_RES = 3102,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_SAVE_RECORD_DATA", Value=3103)]
			MSGID_SAVE_RECORD_DATA = 3103,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_FINISH_RECORD", Value=3104)]
			MSGID_FINISH_RECORD = 3104,
				
			/// <summary>
			/// The guild band runs from MSGID_TO_GUILD_MIN (5000) to MSGID_TO_GUILD_MAX (5100).
			/// Neither 5001 nor 5006 is assigned, so the ids inside are 5002 to 5005 and 5007 to
			/// 5021.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_GUILD_MIN", Value=5000)]
			MSGID_TO_GUILD_MIN = 5000,
				
			/// <summary>
			/// Many guild requests have a same-named S2C member further down, but the offsets
			/// between them differ. For example, chat is 5002 against 20102 (plus 15100), mail is
			/// 5008 against 20107 (plus 15099), and score is 5019 against 20123 (plus 15104). No
			/// single arithmetic step turns one into the other.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_CHAT", Value=5002)]
			MSGID_C2S_GUILD_CHAT = 5002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_REQ_CARD", Value=5003)]
			MSGID_C2S_GUILD_REQ_CARD = 5003,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_DONATE_CARD", Value=5004)]
			MSGID_C2S_GUILD_DONATE_CARD = 5004,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_SHOW", Value=5005)]
			MSGID_C2S_GUILD_SHOW = 5005,
				
			/// <summary>
			/// After 5005 the numbering skips 5006 and resumes at 5007, so a loop over 5002 to 5021
			/// would meet one value with no member.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_RATIFY", Value=5007)]
			MSGID_C2S_GUILD_RATIFY = 5007,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_MAIL", Value=5008)]
			MSGID_C2S_GUILD_MAIL = 5008,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_CHANGE", Value=5009)]
			MSGID_C2S_GUILD_CHANGE = 5009,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_PROMOTE", Value=5010)]
			MSGID_C2S_GUILD_PROMOTE = 5010,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_DEMOTE", Value=5011)]
			MSGID_C2S_GUILD_DEMOTE = 5011,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_KICK", Value=5012)]
			MSGID_C2S_GUILD_KICK = 5012,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_LEAVE", Value=5013)]
			MSGID_C2S_GUILD_LEAVE = 5013,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_REFUSE", Value=5014)]
			MSGID_C2S_GUILD_REFUSE = 5014,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_VIDEO_SHARE", Value=5015)]
			MSGID_C2S_GUILD_VIDEO_SHARE = 5015,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_FIGHT_REQ", Value=5016)]
			MSGID_C2S_GUILD_FIGHT_REQ = 5016,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_FIGHT_CANCEL", Value=5017)]
			MSGID_C2S_GUILD_FIGHT_CANCEL = 5017,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_FIGHTE", Value=5018)]
			MSGID_C2S_GUILD_FIGHTE = 5018,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_SCORE", Value=5019)]
			MSGID_C2S_GUILD_SCORE = 5019,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_SAVE_LAST_INDEX", Value=5020)]
			MSGID_C2S_GUILD_SAVE_LAST_INDEX = 5020,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GUILD_SEL_DAILY", Value=5021)]
			MSGID_C2S_GUILD_SEL_DAILY = 5021,
				
			/// <summary>
			/// 5100 closes the guild band. The largest id inside it is 5021, which leaves 5022 to
			/// 5099 unused between the last request and this marker.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_GUILD_MAX", Value=5100)]
			MSGID_TO_GUILD_MAX = 5100,
				
			/// <summary>
			/// MSGID_TO_CLIENT_MIN (20000) and MSGID_TO_CLIENT_MAX (21000) bracket the widest band.
			/// Every S2C member and GUILD_ERROR (20999) fall strictly inside it, while the HTTP_
			/// ids from 22000 upward lie above its MAX.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_CLIENT_MIN", Value=20000)]
			MSGID_TO_CLIENT_MIN = 20000,
				
			/// <summary>
			/// The game and team replies take 20001 to 20027, with 20013 and 20014 left unassigned.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_ENTER_TEAM_RES", Value=20001)]
			MSGID_S2C_ENTER_TEAM_RES = 20001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_START", Value=20002)]
			MSGID_S2C_GAME_START = 20002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_FINISH", Value=20003)]
			MSGID_S2C_GAME_FINISH = 20003,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_READY", Value=20004)]
			MSGID_S2C_GAME_READY = 20004,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_PUT_RES", Value=20005)]
			MSGID_S2C_GAME_PUT_RES = 20005,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_ADD_ITEM", Value=20006)]
			MSGID_S2C_GAME_ADD_ITEM = 20006,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_SKILL_START", Value=20007)]
			MSGID_S2C_GAME_SKILL_START = 20007,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_SKILL_FLY", Value=20008)]
			MSGID_S2C_GAME_SKILL_FLY = 20008,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_MAKE_HARM", Value=20009)]
			MSGID_S2C_GAME_MAKE_HARM = 20009,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_OBJ_MOVE", Value=20010)]
			MSGID_S2C_GAME_OBJ_MOVE = 20010,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_SYN_POS", Value=20011)]
			MSGID_S2C_GAME_SYN_POS = 20011,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_SYN_MOVE", Value=20012)]
			MSGID_S2C_GAME_SYN_MOVE = 20012,
				
			/// <summary>
			/// The numbering jumps from MSGID_S2C_GAME_SYN_MOVE (20012) to 20015, so 20013 and
			/// 20014 name no member.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_DEL_ITEM", Value=20015)]
			MSGID_S2C_GAME_DEL_ITEM = 20015,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_MAGIC_ADD", Value=20016)]
			MSGID_S2C_GAME_MAGIC_ADD = 20016,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_MAGIC_HARM", Value=20017)]
			MSGID_S2C_GAME_MAGIC_HARM = 20017,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_OBJ_CHANGE_POS", Value=20018)]
			MSGID_S2C_GAME_OBJ_CHANGE_POS = 20018,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_OBJ_BUFF_CHANGES", Value=20019)]
			MSGID_S2C_GAME_OBJ_BUFF_CHANGES = 20019,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_OBJ_STATE_CHANGES", Value=20020)]
			MSGID_S2C_GAME_OBJ_STATE_CHANGES = 20020,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_SYN_POWER_ADDED", Value=20021)]
			MSGID_S2C_GAME_SYN_POWER_ADDED = 20021,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_SYN_MONST_JUMP", Value=20022)]
			MSGID_S2C_GAME_SYN_MONST_JUMP = 20022,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_BORNTIME_SYN", Value=20023)]
			MSGID_S2C_GAME_BORNTIME_SYN = 20023,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_COUNTDOWN_CHANGE", Value=20024)]
			MSGID_S2C_GAME_COUNTDOWN_CHANGE = 20024,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_POWER_ADDTIME_CHANGE", Value=20025)]
			MSGID_S2C_GAME_POWER_ADDTIME_CHANGE = 20025,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_FACIAL_CHAT", Value=20026)]
			MSGID_S2C_GAME_FACIAL_CHAT = 20026,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GAME_FIGHTBACK_HARM", Value=20027)]
			MSGID_S2C_GAME_FIGHTBACK_HARM = 20027,
				
			/// <summary>
			/// The guild replies start at 20101, leaving 20028 to 20100 unused after the last game
			/// reply (20027). Both runs stay inside the client bracket.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_ENTER", Value=20101)]
			MSGID_S2C_GUILD_ENTER = 20101,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_CHAT", Value=20102)]
			MSGID_S2C_GUILD_CHAT = 20102,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_REQ_CARD", Value=20103)]
			MSGID_S2C_GUILD_REQ_CARD = 20103,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_DONATE_CARD", Value=20104)]
			MSGID_S2C_GUILD_DONATE_CARD = 20104,
				
			/// <summary>
			/// 20105 is unassigned between donate card (20104) and ratify (20106). This gap is why
			/// ratify's offset from its request 5007 is 15099 rather than 15100.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_RATIFY", Value=20106)]
			MSGID_S2C_GUILD_RATIFY = 20106,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_MAIL", Value=20107)]
			MSGID_S2C_GUILD_MAIL = 20107,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_CHANGE", Value=20108)]
			MSGID_S2C_GUILD_CHANGE = 20108,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_PROMOTE", Value=20109)]
			MSGID_S2C_GUILD_PROMOTE = 20109,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_DEMOTE", Value=20110)]
			MSGID_S2C_GUILD_DEMOTE = 20110,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_KICK", Value=20111)]
			MSGID_S2C_GUILD_KICK = 20111,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_LEAVE", Value=20112)]
			MSGID_S2C_GUILD_LEAVE = 20112,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_ONLINE", Value=20113)]
			MSGID_S2C_GUILD_ONLINE = 20113,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_DAILY", Value=20114)]
			MSGID_S2C_GUILD_DAILY = 20114,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_REFUSE", Value=20115)]
			MSGID_S2C_GUILD_REFUSE = 20115,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_APPLY", Value=20116)]
			MSGID_S2C_GUILD_APPLY = 20116,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_VIDEO_SHARE", Value=20117)]
			MSGID_S2C_GUILD_VIDEO_SHARE = 20117,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_FIGHT_REQ", Value=20118)]
			MSGID_S2C_GUILD_FIGHT_REQ = 20118,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_FIGHT_CANCEL", Value=20119)]
			MSGID_S2C_GUILD_FIGHT_CANCEL = 20119,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_FIGHT_START", Value=20120)]
			MSGID_S2C_GUILD_FIGHT_START = 20120,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_FIGHT_FINISH", Value=20121)]
			MSGID_S2C_GUILD_FIGHT_FINISH = 20121,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_ADD", Value=20122)]
			MSGID_S2C_GUILD_ADD = 20122,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_SCORE", Value=20123)]
			MSGID_S2C_GUILD_SCORE = 20123,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_SAVE_LAST_INDEX", Value=20124)]
			MSGID_S2C_GUILD_SAVE_LAST_INDEX = 20124,
				
			/// <summary>
			/// 20126 follows 20124 in declaration. The skipped value 20125 belongs to
			/// MSGID_S2C_TEAM_EXIT, declared two members later.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_SEL_DAILY", Value=20126)]
			MSGID_S2C_GUILD_SEL_DAILY = 20126,
				
			/// <summary>
			/// 20200 stands well above the other guild replies, yet it stays below
			/// MSGID_TO_CLIENT_MAX (21000), so it is still inside the client bracket.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_GUILD_REFRESH", Value=20200)]
			MSGID_S2C_GUILD_REFRESH = 20200,
				
			/// <summary>
			/// Declared after 20200, this team id still falls numerically between the guild replies
			/// 20124 and 20126.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_S2C_TEAM_EXIT", Value=20125)]
			MSGID_S2C_TEAM_EXIT = 20125,
				
			/// <summary>
			/// 20999 is one below MSGID_TO_CLIENT_MAX, which makes it the highest value strictly
			/// inside the client bracket.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"GUILD_ERROR", Value=20999)]
			GUILD_ERROR = 20999,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_TO_CLIENT_MAX", Value=21000)]
			MSGID_TO_CLIENT_MAX = 21000,
				
			/// <summary>
			/// 10001 to 10004 are declared after the client band. Numerically they lie between
			/// MSGID_TO_GUILD_MAX (5100) and MSGID_TO_CLIENT_MIN (20000), outside every bracketed
			/// range.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_LINK_GAMEROOM", Value=10001)]
			MSGID_LINK_GAMEROOM = 10001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_GAME_ENTERROOM", Value=10002)]
			MSGID_GAME_ENTERROOM = 10002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_DISLINK_GAMEROOM", Value=10003)]
			MSGID_DISLINK_GAMEROOM = 10003,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_GUILD_ADD_CLI", Value=10004)]
			MSGID_GUILD_ADD_CLI = 10004,
				
			/// <summary>
			/// 101 to 104 are the lowest values in the enum, though they are declared late. No
			/// member has the value 0, so default(MsgCmdDef), or any unset field of this type,
			/// holds 0 and matches no member.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_MGR_REPORT_STATE", Value=101)]
			MSGID_MGR_REPORT_STATE = 101,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_MGR_QUERY_STATE", Value=102)]
			MSGID_MGR_QUERY_STATE = 102,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_MGR_RESPONSE_QUERY", Value=103)]
			MSGID_MGR_RESPONSE_QUERY = 103,
				
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_MGR_SYN_LISTEN", Value=104)]
			MSGID_MGR_SYN_LISTEN = 104,
				
			/// <summary>
			/// The HTTP_ ids begin at 22000, above MSGID_TO_CLIENT_MAX (21000), so they fall
			/// outside the client bracket. No MIN or MAX members bound them.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_SDK_CHECK", Value=22000)]
			HTTP_SDK_CHECK = 22000,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOGIN", Value=22001)]
			HTTP_LOGIN = 22001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_CARD_BATTLE_DECK", Value=22002)]
			HTTP_CARD_BATTLE_DECK = 22002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_CARD_UPGRADE", Value=22003)]
			HTTP_CARD_UPGRADE = 22003,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_CARD_USE", Value=22004)]
			HTTP_CARD_USE = 22004,
				
			/// <summary>
			/// 22005 is unassigned: numbering goes from 22004 straight to 22006.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_CARD_SHOW", Value=22006)]
			HTTP_MALL_CARD_SHOW = 22006,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_CHEST_SHOW", Value=22007)]
			HTTP_MALL_CHEST_SHOW = 22007,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_CARD_BUY", Value=22008)]
			HTTP_MALL_CARD_BUY = 22008,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_CHEST_BUY", Value=22009)]
			HTTP_MALL_CHEST_BUY = 22009,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_GEWS_BUY", Value=22010)]
			HTTP_MALL_GEWS_BUY = 22010,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_GOLD_BUY", Value=22011)]
			HTTP_MALL_GOLD_BUY = 22011,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_FREE_CHEST", Value=22012)]
			HTTP_OPEN_FREE_CHEST = 22012,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_CROWN_CHEST", Value=22013)]
			HTTP_OPEN_CROWN_CHEST = 22013,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_BATTL_CHEST", Value=22014)]
			HTTP_OPEN_BATTL_CHEST = 22014,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_BATTL_CHEST_UNLOCK", Value=22015)]
			HTTP_OPEN_BATTL_CHEST_UNLOCK = 22015,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_BATTL_CHEST_GEMS", Value=22016)]
			HTTP_OPEN_BATTL_CHEST_GEMS = 22016,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GET_PLAYER_PROPERTY", Value=22017)]
			HTTP_GET_PLAYER_PROPERTY = 22017,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GET_CARD_ALL", Value=22018)]
			HTTP_GET_CARD_ALL = 22018,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_REFRESH_FREE_CHEST", Value=22019)]
			HTTP_REFRESH_FREE_CHEST = 22019,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_SEL_ALL_CHEST", Value=22020)]
			HTTP_SEL_ALL_CHEST = 22020,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_CHANGE_NEW_CHECK", Value=22021)]
			HTTP_CHANGE_NEW_CHECK = 22021,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_SET_NAME", Value=22022)]
			HTTP_SET_NAME = 22022,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_HERO_USE", Value=22023)]
			HTTP_HERO_USE = 22023,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_LIST", Value=22024)]
			HTTP_GUILD_LIST = 22024,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_SEARCH", Value=22025)]
			HTTP_GUILD_SEARCH = 22025,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_CREAT", Value=22026)]
			HTTP_GUILD_CREAT = 22026,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_APPLY", Value=22027)]
			HTTP_GUILD_APPLY = 22027,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_ENTRY", Value=22028)]
			HTTP_GUILD_ENTRY = 22028,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_INFO", Value=22029)]
			HTTP_GUILD_INFO = 22029,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PLAYER_INFO", Value=22030)]
			HTTP_PLAYER_INFO = 22030,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_INVITE", Value=22031)]
			HTTP_GUILD_INVITE = 22031,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GUILD_INVITE_AGREE", Value=22032)]
			HTTP_GUILD_INVITE_AGREE = 22032,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_DONATE_LOG", Value=22033)]
			HTTP_DONATE_LOG = 22033,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_TOTAL", Value=22034)]
			HTTP_ACTIVITY_TOTAL = 22034,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_SEVEN_LOGIN", Value=22035)]
			HTTP_ACTIVITY_SEVEN_LOGIN = 22035,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_REWARD", Value=22036)]
			HTTP_ACTIVITY_REWARD = 22036,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_GROWTH_FUND", Value=22037)]
			HTTP_ACTIVITY_GROWTH_FUND = 22037,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_GROWTH_FUND_BUY", Value=22038)]
			HTTP_ACTIVITY_GROWTH_FUND_BUY = 22038,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_FIRST_RECHARGE", Value=22039)]
			HTTP_ACTIVITY_FIRST_RECHARGE = 22039,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_FIRST_RECHARGE_DOUBLE", Value=22040)]
			HTTP_ACTIVITY_FIRST_RECHARGE_DOUBLE = 22040,
				
			/// <summary>
			/// 22041 is unassigned, between MSGID HTTP_ACTIVITY_FIRST_RECHARGE_DOUBLE (22040) and
			/// this member (22042). The run then continues without gaps to 22049.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_GIFT_CODE_TAKE", Value=22042)]
			HTTP_ACTIVITY_GIFT_CODE_TAKE = 22042,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_MALL_GEM_SHOW", Value=22043)]
			HTTP_MALL_GEM_SHOW = 22043,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_MONTHLY_PACKAGE_SHOW", Value=22044)]
			HTTP_ACTIVITY_MONTHLY_PACKAGE_SHOW = 22044,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_MONTHLY_PACKAGE_BUY", Value=22045)]
			HTTP_ACTIVITY_MONTHLY_PACKAGE_BUY = 22045,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_MONTH_MALL_CARD_SHOW", Value=22046)]
			HTTP_ACTIVITY_MONTH_MALL_CARD_SHOW = 22046,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACTIVITY_MONTH_MALL_CARD_BUY", Value=22047)]
			HTTP_ACTIVITY_MONTH_MALL_CARD_BUY = 22047,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_NOVICE_BATTLE", Value=22048)]
			HTTP_NOVICE_BATTLE = 22048,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_UNLOCKING", Value=22049)]
			HTTP_UNLOCKING = 22049,
				
			/// <summary>
			/// The 22501 and 22502 record ids are declared before the 221xx to 228xx groups that
			/// follow. Above 22049 the HTTP_ ids are grouped by hundreds: 221xx, 222xx, 223xx,
			/// 224xx, 225xx, 226xx, 227xx and 228xx.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_RECORD_GET_USER_TITLES", Value=22501)]
			HTTP_RECORD_GET_USER_TITLES = 22501,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_RECORD_GET_TOP_TITLES", Value=22502)]
			HTTP_RECORD_GET_TOP_TITLES = 22502,
				
			/// <summary>
			/// The 221xx group runs from 22101 to 22106, and each later hundred restarts its
			/// numbering at 01. A new member added to a group takes the next number within that
			/// hundred.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_UNREAD_MAILNUM", Value=22101)]
			HTTP_UNREAD_MAILNUM = 22101,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_TENMAIL", Value=22102)]
			HTTP_VIEW_TENMAIL = 22102,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GET_REWARDITEM", Value=22103)]
			HTTP_GET_REWARDITEM = 22103,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_URL", Value=22104)]
			HTTP_VIEW_URL = 22104,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPERATECTRL_PLAYER", Value=22105)]
			HTTP_OPERATECTRL_PLAYER = 22105,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_MAIL", Value=22106)]
			HTTP_OPEN_MAIL = 22106,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_PLAYRANKLIST", Value=22201)]
			HTTP_VIEW_PLAYRANKLIST = 22201,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_FAMILYRANKLIST", Value=22202)]
			HTTP_VIEW_FAMILYRANKLIST = 22202,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_LASTRANKLIST", Value=22203)]
			HTTP_VIEW_LASTRANKLIST = 22203,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PLAYERICON_ISNEW", Value=22301)]
			HTTP_PLAYERICON_ISNEW = 22301,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_PERSONICONLIST", Value=22302)]
			HTTP_VIEW_PERSONICONLIST = 22302,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PLAYERICON_SELECT", Value=22303)]
			HTTP_PLAYERICON_SELECT = 22303,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PLAYERICON_CLOSE", Value=22304)]
			HTTP_PLAYERICON_CLOSE = 22304,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACHIEVEMENT_OPEN", Value=22401)]
			HTTP_ACHIEVEMENT_OPEN = 22401,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ACHIEVEMENT_GET", Value=22402)]
			HTTP_ACHIEVEMENT_GET = 22402,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_REQUEST_LIST", Value=22601)]
			HTTP_REQUEST_LIST = 22601,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_REQUEST_REFRESH", Value=22602)]
			HTTP_REQUEST_REFRESH = 22602,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_REQUEST_REWARDITEM", Value=22603)]
			HTTP_REQUEST_REWARDITEM = 22603,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_UNREAD_PVEDATA", Value=22701)]
			HTTP_UNREAD_PVEDATA = 22701,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_VIEW_PVELIST", Value=22702)]
			HTTP_VIEW_PVELIST = 22702,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPEN_PVEDATA", Value=22703)]
			HTTP_OPEN_PVEDATA = 22703,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_OPERATECTRL_PVEDATA", Value=22704)]
			HTTP_OPERATECTRL_PVEDATA = 22704,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PVE_START_FIGHT", Value=22801)]
			HTTP_PVE_START_FIGHT = 22801,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PVE_END_FIGHT", Value=22802)]
			HTTP_PVE_END_FIGHT = 22802,
				
			/// <summary>
			/// The HTTP_ ids continue in the 230xx, 231xx and 232xx hundreds, each again restarting
			/// at 01, up to 23202.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GET_UPDATE_URL", Value=23001)]
			HTTP_GET_UPDATE_URL = 23001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PLAY_TICK", Value=23002)]
			HTTP_PLAY_TICK = 23002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_KEY_VALUE_SET", Value=23101)]
			HTTP_KEY_VALUE_SET = 23101,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_KEY_VALUE_GET", Value=23102)]
			HTTP_KEY_VALUE_GET = 23102,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PAYSDK_REQ_ORDERID", Value=23201)]
			HTTP_PAYSDK_REQ_ORDERID = 23201,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_PAYSDK_CHECK_ORDER", Value=23202)]
			HTTP_PAYSDK_CHECK_ORDER = 23202,
				
			/// <summary>
			/// HTTP_ERROR (24000) is 798 above the highest other HTTP_ id below 30000, which is
			/// 23202, and sits on a round value of its own.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_ERROR", Value=24000)]
			HTTP_ERROR = 24000,
				
			/// <summary>
			/// 25000 sits alone between 24000 and the GM band. Its neighbour 25001 is
			/// MSGID_C2S_HEART_TICK, declared at the very end of the enum.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"CROODS_SOCKET_ERROR", Value=25000)]
			CROODS_SOCKET_ERROR = 25000,
				
			/// <summary>
			/// The GM and HTTP_LOG_ ids run from 30001 to 30086 with no MIN or MAX members.
			/// HTTP_LOG_ members are interleaved with HTTP_GM_ members in the same number sequence.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_USER_LOGIN", Value=30001)]
			HTTP_GM_USER_LOGIN = 30001,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_USER_LIST", Value=30002)]
			HTTP_GM_USER_LIST = 30002,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_USER_UPDATE", Value=30003)]
			HTTP_GM_USER_UPDATE = 30003,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_USER_DELETE", Value=30004)]
			HTTP_GM_USER_DELETE = 30004,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_USER_SEARCH", Value=30005)]
			HTTP_GM_USER_SEARCH = 30005,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_ROLE_LIST", Value=30006)]
			HTTP_GM_ROLE_LIST = 30006,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_ROLE_UPDATE", Value=30007)]
			HTTP_GM_ROLE_UPDATE = 30007,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_ROLE_DELETE", Value=30008)]
			HTTP_GM_ROLE_DELETE = 30008,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_PREMESS_LIST", Value=30009)]
			HTTP_GM_PREMESS_LIST = 30009,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_PREMESS_UPDATE", Value=30010)]
			HTTP_GM_PREMESS_UPDATE = 30010,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_PREMESS_DELETE", Value=30011)]
			HTTP_GM_PREMESS_DELETE = 30011,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_PREMESS_SEARCH", Value=30012)]
			HTTP_GM_PREMESS_SEARCH = 30012,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_CATEGORY_SAVE", Value=30013)]
			HTTP_GM_CATEGORY_SAVE = 30013,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_CATEGORY_DELETE", Value=30014)]
			HTTP_GM_CATEGORY_DELETE = 30014,
				
			/// <summary>
			/// HTTP_GM_CATEGORY_SCAN (30017) is declared before 30015 and 30016. Its value, not its
			/// place in the list, decides its id.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_CATEGORY_SCAN", Value=30017)]
			HTTP_GM_CATEGORY_SCAN = 30017,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SEARCH_PLAY_INFO", Value=30015)]
			HTTP_GM_SEARCH_PLAY_INFO = 30015,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SAVE_PLAY_INFO", Value=30016)]
			HTTP_GM_SAVE_PLAY_INFO = 30016,
				
			/// <summary>
			/// After HTTP_GM_CARD_DELETE (30019), the values 30020 and 30021 are unassigned, and
			/// the next member is 30022.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_CARD_UPDATE", Value=30018)]
			HTTP_GM_CARD_UPDATE = 30018,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_CARD_DELETE", Value=30019)]
			HTTP_GM_CARD_DELETE = 30019,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_HERO_UPDATE", Value=30022)]
			HTTP_GM_HERO_UPDATE = 30022,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_HERO_DELETE", Value=30023)]
			HTTP_GM_HERO_DELETE = 30023,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MAIL_SEARCH", Value=30024)]
			HTTP_GM_MAIL_SEARCH = 30024,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MAIL_SEND", Value=30025)]
			HTTP_GM_MAIL_SEND = 30025,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GUILD_SEARCH", Value=30026)]
			HTTP_GM_GUILD_SEARCH = 30026,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GUILD_EDIT", Value=30027)]
			HTTP_GM_GUILD_EDIT = 30027,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_COPY_PLAYER", Value=30028)]
			HTTP_GM_COPY_PLAYER = 30028,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_RESET_PLAYER", Value=30029)]
			HTTP_GM_RESET_PLAYER = 30029,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SEARCH_MONEY", Value=30030)]
			HTTP_GM_SEARCH_MONEY = 30030,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SEARCH_CARD", Value=30031)]
			HTTP_GM_SEARCH_CARD = 30031,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SEARCH_HERO", Value=30032)]
			HTTP_GM_SEARCH_HERO = 30032,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_COOKIES", Value=30033)]
			HTTP_GM_COOKIES = 30033,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_JUMP_GUILD", Value=30034)]
			HTTP_GM_JUMP_GUILD = 30034,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_CREATE_GIFTCODE", Value=30035)]
			HTTP_GM_CREATE_GIFTCODE = 30035,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILE_LIST", Value=30037)]
			HTTP_GM_GIFTFILE_LIST = 30037,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILE_SAVE", Value=30038)]
			HTTP_GM_GIFTFILE_SAVE = 30038,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILE_DELETE", Value=30039)]
			HTTP_GM_GIFTFILE_DELETE = 30039,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILE_EXPORT", Value=30040)]
			HTTP_GM_GIFTFILE_EXPORT = 30040,
				
			/// <summary>
			/// 30036 is declared after 30037 to 30040, so the gift ids appear out of numeric order.
			/// 30041 continues upward from 30040.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SEARCH_GIFTCODE", Value=30036)]
			HTTP_GM_SEARCH_GIFTCODE = 30036,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTCODE_SAVE", Value=30041)]
			HTTP_GM_GIFTCODE_SAVE = 30041,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTCODE_DELETE", Value=30042)]
			HTTP_GM_GIFTCODE_DELETE = 30042,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTCODE_CREATE", Value=30043)]
			HTTP_GM_GIFTCODE_CREATE = 30043,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTPACK_CREATE", Value=30044)]
			HTTP_GM_GIFTPACK_CREATE = 30044,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTPACK_LIST", Value=30045)]
			HTTP_GM_GIFTPACK_LIST = 30045,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTPACK_SAVE", Value=30046)]
			HTTP_GM_GIFTPACK_SAVE = 30046,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTPACK_DELETE", Value=30047)]
			HTTP_GM_GIFTPACK_DELETE = 30047,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_BATCH_TYPECODE", Value=30048)]
			HTTP_GM_BATCH_TYPECODE = 30048,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILE_UPLOAD", Value=30049)]
			HTTP_GM_GIFTFILE_UPLOAD = 30049,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFEDATA_UPLOAD", Value=30050)]
			HTTP_GM_GIFEDATA_UPLOAD = 30050,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFEEXCEL_LIST", Value=30051)]
			HTTP_GM_GIFEEXCEL_LIST = 30051,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILEDB_LIST", Value=30052)]
			HTTP_GM_GIFTFILEDB_LIST = 30052,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_GIFTFILEDB_DELETE", Value=30053)]
			HTTP_GM_GIFTFILEDB_DELETE = 30053,
				
			/// <summary>
			/// The HTTP_LOG_ run starts here at 30054 and 30055. It then skips 30056 to 30059 and
			/// resumes at 30060, continuing to 30073.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_PLAYNUMS_ARENA", Value=30054)]
			HTTP_LOG_PLAYNUMS_ARENA = 30054,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_PLAYNUMS_DAY_ARENA", Value=30055)]
			HTTP_LOG_PLAYNUMS_DAY_ARENA = 30055,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_HERO_USE", Value=30060)]
			HTTP_LOG_HERO_USE = 30060,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_PLAYERNUM_ARENA", Value=30061)]
			HTTP_LOG_PLAYERNUM_ARENA = 30061,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_FIGHTXTIME_ARENA", Value=30062)]
			HTTP_LOG_FIGHTXTIME_ARENA = 30062,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_AVERAGE_FIGHTTIME", Value=30063)]
			HTTP_LOG_AVERAGE_FIGHTTIME = 30063,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_TIED_ARENA", Value=30064)]
			HTTP_LOG_TIED_ARENA = 30064,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_EXTRATIME_ARENA", Value=30065)]
			HTTP_LOG_EXTRATIME_ARENA = 30065,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_THREESTAR_ARENA", Value=30066)]
			HTTP_LOG_THREESTAR_ARENA = 30066,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_ACCHIEVED_QUESTPLAYER", Value=30067)]
			HTTP_LOG_ACCHIEVED_QUESTPLAYER = 30067,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_CARDBUY_TYPE", Value=30068)]
			HTTP_LOG_CARDBUY_TYPE = 30068,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_CARDBUY_GOLD", Value=30069)]
			HTTP_LOG_CARDBUY_GOLD = 30069,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_CARDUSE_PERAREA", Value=30070)]
			HTTP_LOG_CARDUSE_PERAREA = 30070,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_COSTMONEY_CHEST", Value=30071)]
			HTTP_LOG_COSTMONEY_CHEST = 30071,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_CARDREQ_ARENA", Value=30072)]
			HTTP_LOG_CARDREQ_ARENA = 30072,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_LOG_MONEY_COST", Value=30073)]
			HTTP_LOG_MONEY_COST = 30073,
				
			/// <summary>
			/// The HTTP_GM_ mail ids resume at 30074, straight after the last HTTP_LOG_ value
			/// (30073).
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MAIL_LIST", Value=30074)]
			HTTP_GM_MAIL_LIST = 30074,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MAIL_UPDATE", Value=30075)]
			HTTP_GM_MAIL_UPDATE = 30075,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MAIL_DELETE", Value=30076)]
			HTTP_GM_MAIL_DELETE = 30076,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MAIL_PERSON", Value=30077)]
			HTTP_GM_MAIL_PERSON = 30077,
				
			/// <summary>
			/// 30078 is unassigned: numbering goes from HTTP_GM_MAIL_PERSON (30077) to 30079.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SERVICE_TYPE", Value=30079)]
			HTTP_GM_SERVICE_TYPE = 30079,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_READ_SERVICE_INFO", Value=30080)]
			HTTP_GM_READ_SERVICE_INFO = 30080,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_MODIFY_SERVICE_INFO", Value=30081)]
			HTTP_GM_MODIFY_SERVICE_INFO = 30081,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SYSN_SERVICE_INFO", Value=30082)]
			HTTP_GM_SYSN_SERVICE_INFO = 30082,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_OPERATOR_LOG", Value=30083)]
			HTTP_GM_OPERATOR_LOG = 30083,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_USERNAMES_LIST", Value=30084)]
			HTTP_GM_USERNAMES_LIST = 30084,
				
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_ENDPAYORDER_SERACH", Value=30085)]
			HTTP_GM_ENDPAYORDER_SERACH = 30085,
				
			/// <summary>
			/// 30086 is the highest value that carries a ProtoEnum attribute.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"HTTP_GM_SDKPAYORDER_SERACH", Value=30086)]
			HTTP_GM_SDKPAYORDER_SERACH = 30086,
			/// <summary>
			/// MSGID_MAX is the only member without a ProtoEnum attribute. Its value, 30087, is one
			/// above 30086 and greater than every other member, including MSGID_C2S_HEART_TICK
			/// (25001) declared after it. A table of MSGID_MAX entries indexed by value therefore
			/// has a slot for every id from 0 to 30086.
			/// </summary>
			MSGID_MAX = 30087,
				
			/// <summary>
			/// Declared last, with no trailing comma, yet its value 25001 is below MSGID_MAX. It
			/// follows CROODS_SOCKET_ERROR (25000) numerically, not the GM ids it is declared
			/// after.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_HEART_TICK", Value=25001)]
			MSGID_C2S_HEART_TICK = 25001
		}
	}
