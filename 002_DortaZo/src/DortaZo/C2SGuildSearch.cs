/*
 * Defines the protobuf-net message contracts for guild features: C2S types carry requests toward
 * the server and S2C types carry replies or pushes back. Each class only holds data, and its
 * ProtoMember numbers fix the wire layout, so both ends must agree on those numbers and field
 * types; property names and the ProtoContract Name do not change the encoded bytes. Single values
 * use get/set pairs backed by private fields. Repeated values are exposed as read-only,
 * pre-created Lists that the deserializer fills in place. Every class implements IExtensible so
 * fields this build does not recognise are kept in a lazily created extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace DortaZo
{

    /// <summary>
    /// Reply holding a list of guilds in repeated field 1; the same layout as S2CGuildSearch
    /// further down.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildList")]
    public class S2CGuildList : IExtensible
    {
        /// <summary>
        /// Starts null and stays null until GetExtensionObject is called with createIfMissing true,
        /// for example when the deserializer meets an unknown field number.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Created once and never replaced, so callers add to it rather than assign it. On read,
        /// protobuf-net appends each decoded GuildInfo to this instance. A reply that lists no
        /// guilds leaves it empty rather than null, and an empty list writes no bytes at all.
        /// </summary>
        private readonly List<GuildInfo> _guildList = new List<GuildInfo>();
        /// <summary>
        /// A repeated field has no IsRequired setting; its presence is simply zero or more entries
        /// under tag 1.
        /// </summary>
        [ProtoMember(1, Name = @"guildList", DataFormat = DataFormat.Default)]
        public List<GuildInfo> guildList
        {
            get { return _guildList; }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. It hands the backing field by ref to Extensible.GetExtensionObject, which can
        /// store a newly created extension in that field when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Search request: two required strings followed by five optional filters. The optional filters
    /// are left out of the output whenever they equal their declared defaults.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildSearch")]
    public class C2SGuildSearch : IExtensible
    {
        /// <summary>
        /// Field 1 is marked IsRequired, so protobuf-net writes it even when it holds the type's
        /// default value.
        /// </summary>
        private string _token;
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Field 2 is required like the token, so a search request always carries both of these
        /// tags.
        /// </summary>
        private string _search;
        [ProtoMember(2, IsRequired = true, Name = @"search", DataFormat = DataFormat.Default)]
        public string search
        {
            get { return _search; }
            set { _search = value; }
        }
        /// <summary>
        /// The initializer matches DefaultValue(""), so a request that never sets local counts as
        /// default and field 3 is omitted. Changing only one of the two would make unset instances
        /// write an empty string or treat a real value as absent.
        /// </summary>
        private string _local = string.Empty;
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"local", DataFormat = DataFormat.Default)]
        public string local
        {
            get { return _local; }
            set { _local = value; }
        }
        /// <summary>
        /// Default 0 means a minimum of 0 is not written; the receiver cannot tell an explicit 0
        /// from an absent field. TwosComplement is a plain varint: 5 encodes in one byte, while -1
        /// takes ten bytes.
        /// </summary>
        private int _memberMin = default(int);
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"memberMin", DataFormat = DataFormat.TwosComplement)]
        public int memberMin
        {
            get { return _memberMin; }
            set { _memberMin = value; }
        }
        /// <summary>
        /// Same rule as memberMin: 0 and absent look identical on the wire, so any filter meaning
        /// attached to 0 must be handled by the receiver.
        /// </summary>
        private int _memberMax = default(int);
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"memberMax", DataFormat = DataFormat.TwosComplement)]
        public int memberMax
        {
            get { return _memberMax; }
            set { _memberMax = value; }
        }
        /// <summary>
        /// Optional integer filter in field 6, encoded and defaulted exactly like the two member
        /// bounds.
        /// </summary>
        private int _trophyNum = default(int);
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"trophyNum", DataFormat = DataFormat.TwosComplement)]
        public int trophyNum
        {
            get { return _trophyNum; }
            set { _trophyNum = value; }
        }
        /// <summary>
        /// A bool is written as a one-byte varint; false matches DefaultValue(false), so only true
        /// actually appears on the wire.
        /// </summary>
        private bool _isJoin = default(bool);
        [DefaultValue(false)]
        [ProtoMember(7, IsRequired = false, Name = @"isJoin", DataFormat = DataFormat.Default)]
        public bool isJoin
        {
            get { return _isJoin; }
            set { _isJoin = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Search reply. Its layout is identical to S2CGuildList, a repeated GuildInfo under tag 1, so
    /// bytes produced from one type deserialize as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildSearch")]
    public class S2CGuildSearch : IExtensible
    {

        /// <summary>
        /// Read-only and pre-created like the list in S2CGuildList; deserialization appends into
        /// it, and an empty result leaves it empty.
        /// </summary>
        private readonly List<GuildInfo> _guildList = new List<GuildInfo>();
        [ProtoMember(1, Name = @"guildList", DataFormat = DataFormat.Default)]
        public List<GuildInfo> guildList
        {
            get { return _guildList; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Application request naming the target guild by a numeric id together with the token.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildApply")]
    public class C2SGuildApply : IExtensible
    {
        private string _token;
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Integer guild id in field 2, varint-encoded; a negative id would take ten bytes.
        /// </summary>
        private int _guildID;
        [ProtoMember(2, IsRequired = true, Name = @"guildID", DataFormat = DataFormat.TwosComplement)]
        public int guildID
        {
            get { return _guildID; }
            set { _guildID = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to an application, carrying a single required result field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildApply")]
    public class S2CGuildApply : IExtensible
    {
        /// <summary>
        /// An enum member with TwosComplement is written as its underlying integer value, so
        /// renumbering GuildType members changes what the other side decodes.
        /// </summary>
        private GuildType _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public GuildType result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying only the token in field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildEnterHttp")]
    public class C2SGuildEnterHttp : IExtensible
    {
        private string _token;
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"S2CGuildEnterHttp")]
    public class S2CGuildEnterHttp : IExtensible
    {
        /// <summary>
        /// Plain integer result; this class gives no meaning to particular values.
        /// </summary>
        private int _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Guild detail request. Here guildId is a string.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildInfo")]
    public class C2SGuildInfo : IExtensible
    {
        private string _token;
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Being a string, field 2 is length-delimited; a peer declaring this tag as an integer, as
        /// the invite-agree messages do for their guildId, would see a wire-type mismatch rather
        /// than a number.
        /// </summary>
        private string _guildId;
        [ProtoMember(2, IsRequired = true, Name = @"guildId", DataFormat = DataFormat.Default)]
        public string guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply wrapping one nested GuildInfo message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildInfo")]
    public class S2CGuildInfo : IExtensible
    {
        /// <summary>
        /// A nested message is written as a length-prefixed embedded message under tag 1.
        /// </summary>
        private GuildInfo _guildInfo;
        [ProtoMember(1, IsRequired = true, Name = @"guildInfo", DataFormat = DataFormat.Default)]
        public GuildInfo guildInfo
        {
            get { return _guildInfo; }
            set { _guildInfo = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Invite request: the token plus the numeric id of the invited player in field 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildInvite")]
    public class C2SGuildInvite : IExtensible
    {
        private string _token;
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private int _invitePId;
        [ProtoMember(2, IsRequired = true, Name = @"invitePId", DataFormat = DataFormat.TwosComplement)]
        public int invitePId
        {
            get { return _invitePId; }
            set { _invitePId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to an invite with a bare integer result, encoded like the one in S2CGuildEnterHttp.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildInvite")]
    public class S2CGuildInvite : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Acceptance of an invite, naming the guild by an integer id in field 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildInviteAgree")]
    public class C2SGuildInviteAgree : IExtensible
    {
        private string _token;
        [ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private int _guildId;
        [ProtoMember(2, IsRequired = true, Name = @"guildId", DataFormat = DataFormat.TwosComplement)]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to an accepted invite: only the integer guild id, now in field 1 instead of field 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildInviteAgree")]
    public class S2CGuildInviteAgree : IExtensible
    {
        private int _guildId;
        [ProtoMember(1, IsRequired = true, Name = @"guildId", DataFormat = DataFormat.TwosComplement)]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The largest snapshot here: one required GuildInfo (1) and one required GuildDaily (4), plus
    /// six repeated lists (2, 3, 5, 6, 7, 8). Each list starts empty and is filled by appending
    /// during deserialization.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildEnter")]
    public class S2CGuildEnter : IExtensible
    {
        private GuildInfo _guildInfo;
        [ProtoMember(1, IsRequired = true, Name = @"guildInfo", DataFormat = DataFormat.Default)]
        public GuildInfo guildInfo
        {
            get { return _guildInfo; }
            set { _guildInfo = value; }
        }
        /// <summary>
        /// Each GuildChat element is written as its own tag-2 entry, so the order of the list is
        /// the order on the wire.
        /// </summary>
        private readonly List<GuildChat> _content = new List<GuildChat>();
        [ProtoMember(2, Name = @"content", DataFormat = DataFormat.Default)]
        public List<GuildChat> content
        {
            get { return _content; }
        }

        private readonly List<GuildReqCard> _reqCard = new List<GuildReqCard>();
        [ProtoMember(3, Name = @"reqCard", DataFormat = DataFormat.Default)]
        public List<GuildReqCard> reqCard
        {
            get { return _reqCard; }
        }

        /// <summary>
        /// Required nested message placed at tag 4, between the repeated lists; field numbers, not
        /// declaration order, decide the layout.
        /// </summary>
        private GuildDaily _daily;
        [ProtoMember(4, IsRequired = true, Name = @"daily", DataFormat = DataFormat.Default)]
        public GuildDaily daily
        {
            get { return _daily; }
            set { _daily = value; }
        }

        /// <summary>
        /// Uses the same GuildSysInfo element type that S2CGuildApplyOther, S2CGuildAccept,
        /// S2CGuildRejects and S2CGuildAdd carry singly or in lists.
        /// </summary>
        private readonly List<GuildSysInfo> _sysInfo = new List<GuildSysInfo>();
        [ProtoMember(5, Name = @"sysInfo", DataFormat = DataFormat.Default)]
        public List<GuildSysInfo> sysInfo
        {
            get { return _sysInfo; }
        }

        private readonly List<GuildVideoShareInfo> _videoInfo = new List<GuildVideoShareInfo>();
        [ProtoMember(6, Name = @"videoInfo", DataFormat = DataFormat.Default)]
        public List<GuildVideoShareInfo> videoInfo
        {
            get { return _videoInfo; }
        }

        /// <summary>
        /// Repeated GuildFightReqInfo under tag 7; like the other lists, an empty one writes
        /// nothing.
        /// </summary>
        private readonly List<GuildFightReqInfo> _fightReqInfo = new List<GuildFightReqInfo>();
        [ProtoMember(7, Name = @"fightReqInfo", DataFormat = DataFormat.Default)]
        public List<GuildFightReqInfo> fightReqInfo
        {
            get { return _fightReqInfo; }
        }

        private readonly List<GuildFightInfo> _fightInfo = new List<GuildFightInfo>();
        [ProtoMember(8, Name = @"fightInfo", DataFormat = DataFormat.Default)]
        public List<GuildFightInfo> fightInfo
        {
            get { return _fightInfo; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Chat request holding only the message text; unlike the earlier requests it has no token
    /// field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildChat")]
    public class C2SGuildChat : IExtensible
    {
        private string _chatStr;
        [ProtoMember(1, IsRequired = true, Name = @"chatStr", DataFormat = DataFormat.Default)]
        public string chatStr
        {
            get { return _chatStr; }
            set { _chatStr = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pushes one GuildChat entry, the same element type that fills S2CGuildEnter.content.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildChat")]
    public class S2CGuildChat : IExtensible
    {
        private GuildChat _chat;
        [ProtoMember(1, IsRequired = true, Name = @"chat", DataFormat = DataFormat.Default)]
        public GuildChat chat
        {
            get { return _chat; }
            set { _chat = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Card request identified by an integer card id in field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildReqCard")]
    public class C2SGuildReqCard : IExtensible
    {
        private int _cardTId;
        [ProtoMember(1, IsRequired = true, Name = @"cardTId", DataFormat = DataFormat.TwosComplement)]
        public int cardTId
        {
            get { return _cardTId; }
            set { _cardTId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply that returns both the GuildReqCard entry and a GuildDaily, two required nested
    /// messages in fields 1 and 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildReqCard")]
    public class S2CGuildReqCard : IExtensible
    {
        private GuildReqCard _reqCard;
        [ProtoMember(1, IsRequired = true, Name = @"reqCard", DataFormat = DataFormat.Default)]
        public GuildReqCard reqCard
        {
            get { return _reqCard; }
            set { _reqCard = value; }
        }
        private GuildDaily _daily;
        [ProtoMember(2, IsRequired = true, Name = @"daily", DataFormat = DataFormat.Default)]
        public GuildDaily daily
        {
            get { return _daily; }
            set { _daily = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Donation request selecting an entry by integer index.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildDonateCard")]
    public class C2SGuildDonateCard : IExtensible
    {
        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Donation reply: the GuildReqCard plus the donor's integer id and name in fields 2 and 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildDonateCard")]
    public class S2CGuildDonateCard : IExtensible
    {
        private GuildReqCard _reqCard;
        [ProtoMember(1, IsRequired = true, Name = @"reqCard", DataFormat = DataFormat.Default)]
        public GuildReqCard reqCard
        {
            get { return _reqCard; }
            set { _reqCard = value; }
        }
        private int _donateId;
        [ProtoMember(2, IsRequired = true, Name = @"donateId", DataFormat = DataFormat.TwosComplement)]
        public int donateId
        {
            get { return _donateId; }
            set { _donateId = value; }
        }
        private string _donateName;
        [ProtoMember(3, IsRequired = true, Name = @"donateName", DataFormat = DataFormat.Default)]
        public string donateName
        {
            get { return _donateName; }
            set { _donateName = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only a GuildDaily in field 1, the same type S2CGuildEnter and S2CGuildReqCard
    /// include.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildDonateCardDaily")]
    public class S2CGuildDonateCardDaily : IExtensible
    {
        private GuildDaily _daily;
        [ProtoMember(1, IsRequired = true, Name = @"daily", DataFormat = DataFormat.Default)]
        public GuildDaily daily
        {
            get { return _daily; }
            set { _daily = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a repeated GuildSysInfo list under tag 1; it may arrive with zero entries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildApplyOther")]
    public class S2CGuildApplyOther : IExtensible
    {

        private readonly List<GuildSysInfo> _sysInfo = new List<GuildSysInfo>();
        [ProtoMember(1, Name = @"sysInfo", DataFormat = DataFormat.Default)]
        public List<GuildSysInfo> sysInfo
        {
            get { return _sysInfo; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Accept request selecting an entry by integer index.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildAccept")]
    public class C2SGuildAccept : IExtensible
    {
        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Accept reply pairing the index (field 1) with a GuildSysInfo (field 2).
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildAccept")]
    public class S2CGuildAccept : IExtensible
    {
        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private GuildSysInfo _sysInfo;
        [ProtoMember(2, IsRequired = true, Name = @"sysInfo", DataFormat = DataFormat.Default)]
        public GuildSysInfo sysInfo
        {
            get { return _sysInfo; }
            set { _sysInfo = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reject request with the same single-index layout as C2SGuildAccept, so the message type
    /// alone separates the two.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildReject")]
    public class C2SGuildReject : IExtensible
    {
        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reject reply with the same two-field layout as S2CGuildAccept.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildRejects")]
    public class S2CGuildRejects : IExtensible
    {
        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private GuildSysInfo _sysInfo;
        [ProtoMember(2, IsRequired = true, Name = @"sysInfo", DataFormat = DataFormat.Default)]
        public GuildSysInfo sysInfo
        {
            get { return _sysInfo; }
            set { _sysInfo = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message request with two required strings: title in field 1 and content in field 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildSendMessage")]
    public class C2SGuildSendMessage : IExtensible
    {
        private string _title;
        [ProtoMember(1, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _content;
        [ProtoMember(2, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Integer result reply, encoded like the other bare result fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildSendMessage")]
    public class S2CGuildSendMessage : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Settings request wrapping one GuildInfoSet in field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGuildSet")]
    public class C2SGuildSet : IExtensible
    {
        private GuildInfoSet _info;
        [ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public GuildInfoSet info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Settings reply with the same layout as C2SGuildSet, so both directions carry a GuildInfoSet
    /// under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildSet")]
    public class S2CGuildSet : IExtensible
    {
        private GuildInfoSet _info;
        [ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public GuildInfoSet info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required GuildSysInfo in field 1, where S2CGuildApplyOther carries a repeated
    /// list of the same type.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGuildAdd")]
    public class S2CGuildAdd : IExtensible
    {
        private GuildSysInfo _sysInfo;
        [ProtoMember(1, IsRequired = true, Name = @"sysInfo", DataFormat = DataFormat.Default)]
        public GuildSysInfo sysInfo
        {
            get { return _sysInfo; }
            set { _sysInfo = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
