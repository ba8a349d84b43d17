/*
 * Declares protobuf-net message contracts. Each class maps its properties to protobuf field
 * numbers so that ProtoBuf's Serializer can turn instances into bytes and read them back. Every
 * class named with a C2S prefix carries a token string as field 1, followed by its own parameters.
 * Most of these have a reply class with the same name after an S2C prefix. S2CLogin is the largest
 * message: it bundles cards, three deck lists, heroes, four mall lists and a nested Timer. Scalars
 * live in private backing fields, and repeated fields live in readonly lists exposed only by a
 * getter, so the serializer fills the existing list instead of assigning a new one. Every class
 * also keeps an extension object where the serializer stores fields it does not recognise.
 */
namespace DortaZo
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  
  /// <summary>
  /// Carries a player snapshot in one message. Tags run 1 to 17 and then 21 to 33. The tag numbers,
  /// not the order of declaration, identify each field on the wire, so renumbering any of them
  /// breaks compatibility with bytes produced by the other side.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"S2CLogin")]
  public class S2CLogin : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A freshly constructed instance holds null strings, zero ints and a null timer until a caller
    /// sets them or deserialisation fills them in.
    /// </summary>
    private string _name;
    private int _level;
    private int _exp;
    private int _trophy;
    private int _gold;
    private int _gews;
    private int _arena;
    private int _deck;
    /// <summary>
    /// Nested message sent as field 17. It stays null after construction, so code reading timer.cur
    /// must be sure it was set or received.
    /// </summary>
    private Timer _timer;
    private int _hero1;
    private int _hero2;
    private int _hero3;
    private int _pId;
    private int _guildId;
    private int _icon;
    private string _gateip;
    private int _gateport;
    private int _arenaMax;
    private int _setNameNum;
    /// <summary>
    /// Enum value, written on the wire as its underlying integer in a varint at tag 32.
    /// </summary>
    private CHANGETYPE _openChestType;
    /// <summary>
    /// IsRequired = true makes protobuf-net write the field even when it holds its default, so a
    /// reader always finds it. On input, a second occurrence of a non-repeated field overwrites the
    /// first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// TwosComplement means a plain varint. A small non-negative value such as 5 takes one byte,
    /// but a negative int is sign-extended and costs ten bytes, unlike ZigZag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"trophy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int trophy
    {
      get { return _trophy; }
      set { _trophy = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gews", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gews
    {
      get { return _gews; }
      set { _gews = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"arena", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int arena
    {
      get { return _arena; }
      set { _arena = value; }
    }
    /// <summary>
    /// Repeated field 8 with no IsRequired. An empty list writes nothing at all. Deserialising
    /// appends each element, so merging into an instance that already holds cards adds to them
    /// rather than replacing them.
    /// </summary>
    private readonly List<CardInfo> _cards = new List<CardInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CardInfo> cards
    {
      // Getter only: the serializer reads the list through this getter and adds into it. The
      // readonly initialiser guarantees the list is never null.
      get { return _cards; }
    }
    
    /// <summary>
    /// The deck lists hold ints written unpacked, one tag per element, because IsPacked is not set.
    /// Element order is preserved on the wire, so the position of each id survives a round trip.
    /// </summary>
    private readonly List<int> _cardDeck1 = new List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"cardDeck1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> cardDeck1
    {
      get { return _cardDeck1; }
    }
    
    private readonly List<int> _cardDeck2 = new List<int>();
    [global::ProtoBuf.ProtoMember(10, Name=@"cardDeck2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> cardDeck2
    {
      get { return _cardDeck2; }
    }
    
    private readonly List<int> _cardDeck3 = new List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"cardDeck3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> cardDeck3
    {
      get { return _cardDeck3; }
    }
    
    /// <summary>
    /// A single required int that travels beside the three deck lists. C2SCardBattleDeck,
    /// S2CCardBattleDeck and the card-use messages carry an int field of the same name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"deck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deck
    {
      get { return _deck; }
      set { _deck = value; }
    }
    
    /// <summary>
    /// The four mall lists at tags 13 to 16 follow the same append-on-read rule as cards. Each one
    /// is absent from the encoded bytes when empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MallCardShow> _mallCard = new global::System.Collections.Generic.List<MallCardShow>();
    [global::ProtoBuf.ProtoMember(13, Name=@"mallCard", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MallCardShow> mallCard
    {
      get { return _mallCard; }
    }
    
    private readonly global::System.Collections.Generic.List<MallChestShow> _mallChest = new global::System.Collections.Generic.List<MallChestShow>();
    [global::ProtoBuf.ProtoMember(14, Name=@"mallChest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MallChestShow> mallChest
    {
      get { return _mallChest; }
    }
    
    /// <summary>
    /// mallGems and mallGold share the ItemShow element type. Only their tags, 15 and 16, keep the
    /// two lists apart on the wire, so swapping those numbers would silently swap the lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemShow> _mallGems = new global::System.Collections.Generic.List<ItemShow>();
    [global::ProtoBuf.ProtoMember(15, Name=@"mallGems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemShow> mallGems
    {
      get { return _mallGems; }
    }
    
    private readonly global::System.Collections.Generic.List<ItemShow> _mallGold = new global::System.Collections.Generic.List<ItemShow>();
    [global::ProtoBuf.ProtoMember(16, Name=@"mallGold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemShow> mallGold
    {
      get { return _mallGold; }
    }
    
    /// <summary>
    /// Required message field. When set, the Timer is written length-prefixed, with its own cur and
    /// mall fields inside.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"timer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Timer timer
    {
      get { return _timer; }
      set { _timer = value; }
    }
    /// <summary>
    /// Tags jump from 17 to 21 here. If a peer sends tags 18 to 20, those values are kept in
    /// extensionObject instead of being dropped, and they are written back out if this instance is
    /// serialised again.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"hero1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero1
    {
      get { return _hero1; }
      set { _hero1 = value; }
    }
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"hero2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero2
    {
      get { return _hero2; }
      set { _hero2 = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"hero3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero3
    {
      get { return _hero3; }
      set { _hero3 = value; }
    }
    /// <summary>
    /// Per-hero records. hero1 to hero3 are separate required ints sent alongside this list.
    /// </summary>
    private readonly List<HeroInfo> _heroList = new List<HeroInfo>();
    [global::ProtoBuf.ProtoMember(24, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<HeroInfo> heroList
    {
      get { return _heroList; }
    }
    
    /// <summary>
    /// Required int id. Compare C2SPlayerInfo, whose selPId is a string, so the two are not the
    /// same wire type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"pId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pId
    {
      get { return _pId; }
      set { _pId = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildId
    {
      get { return _guildId; }
      set { _guildId = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// gateip and gateport are a plain string and int with no range or format applied here; the
    /// serializer carries whatever values are set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"gateip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string gateip
    {
      get { return _gateip; }
      set { _gateip = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"gateport", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gateport
    {
      get { return _gateport; }
      set { _gateport = value; }
    }
    /// <summary>
    /// Optional with DefaultValue 0: protobuf-net omits the field when it is 0. A reader that finds
    /// it absent leaves the backing field at 0, so absent and zero cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"arenaMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arenaMax
    {
      get { return _arenaMax; }
      set { _arenaMax = value; }
    }
    /// <summary>
    /// Same optional rule as arenaMax. setNameNum = 0 sends nothing; setNameNum = 2 sends tag 31
    /// with the varint 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"setNameNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int setNameNum
    {
      get { return _setNameNum; }
      set { _setNameNum = value; }
    }
    /// <summary>
    /// Required again, even though it follows two optional fields. An enum at its zero value is
    /// still written, because IsRequired overrides the default check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"openChestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CHANGETYPE openChestType
    {
      get { return _openChestType; }
      set { _openChestType = value; }
    }
    /// <summary>
    /// This backing field sits next to its property rather than with the others; its placement has
    /// no effect on the encoding.
    /// </summary>
    private bool _firstLogin;
    /// <summary>
    /// Bool encoded as a varint 0 or 1. Because it is optional with default false, only true is
    /// actually sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"firstLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool firstLogin
    {
      get { return _firstLogin; }
      set { _firstLogin = value; }
    }
    /// <summary>
    /// Holds unknown fields captured during deserialisation. It stays null until the serializer or
    /// a caller asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
    /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Per-card record used in S2CLogin.cards, S2CCardAll.cards and S2CCardUpgrade.cardInfo. All six
  /// fields are required, so every card on the wire carries all of them, zeros included.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"CardInfo")]
  public class CardInfo : global::ProtoBuf.IExtensible
  {
    private int _cardId;
    private int _cardLv;
    private int _cardNum;
    private int _cardTId;
    /// <summary>
    /// Required bool, so false is written explicitly, unlike the optional firstLogin in S2CLogin.
    /// </summary>
    private bool _newCheck;
    private int _levelNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardId
    {
      get { return _cardId; }
      set { _cardId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardLv
    {
      get { return _cardLv; }
      set { _cardLv = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardNum
    {
      get { return _cardNum; }
      set { _cardNum = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cardTId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardTId
    {
      get { return _cardTId; }
      set { _cardTId = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"newCheck", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool newCheck
    {
      get { return _newCheck; }
      set { _newCheck = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"levelNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelNum
    {
      get { return _levelNum; }
      set { _levelNum = value; }
    }
    /// <summary>
    /// Same unknown-field store as in S2CLogin, kept separately for each CardInfo instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Per-hero record in the heroList fields of S2CLogin and S2CCardAll. Its exp at tag 3 is
  /// unrelated to S2CLogin's exp at tag 3, because tag numbers are scoped to each message.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"HeroInfo")]
  public class HeroInfo : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _lv;
    private int _exp;
    private bool _newCheck;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"newCheck", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool newCheck
    {
      get { return _newCheck; }
      set { _newCheck = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two required ints nested in S2CLogin. A Timer instance exists only after S2CLogin.timer has
  /// been assigned or read from the wire.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"Timer")]
  public class Timer : global::ProtoBuf.IExtensible
  {
    private int _cur;
    private int _mall;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur
    {
      get { return _cur; }
      set { _cur = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mall
    {
      get { return _mall; }
      set { _mall = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming a deck by an int. The token sits at tag 1, the position every C2S class in this
  /// namespace uses for it.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SCardBattleDeck")]
  public class C2SCardBattleDeck : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required string, written UTF-8 encoded with a length prefix.
    /// </summary>
    private string _token;
    private int _deck;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"deck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deck
    {
      get { return _deck; }
      set { _deck = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying a single deck int. Its tag 1 is that int, whereas tag 1 in the request is the
  /// token string and deck is tag 2, so the two classes must not be used to decode each other's
  /// bytes.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"S2CCardBattleDeck")]
  public class S2CCardBattleDeck : global::ProtoBuf.IExtensible
  {
    private int _deck;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"deck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deck
    {
      get { return _deck; }
      set { _deck = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with three ints after the token. Each is a plain varint, so a negative deckPos or deck
  /// costs ten bytes.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SCardUse")]
  public class C2SCardUse : global::ProtoBuf.IExtensible
  {
    private string _token;
    private int _cardId;
    private int _deckPos;
    private int _deck;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardId
    {
      get { return _cardId; }
      set { _cardId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"deckPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deckPos
    {
      get { return _deckPos; }
      set { _deckPos = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"deck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deck
    {
      get { return _deck; }
      set { _deck = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply holding the request's three ints without the token, each shifted down one tag: cardId is
  /// tag 1 here but tag 2 in C2SCardUse.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"S2CCardUse")]
  public class S2CCardUse : global::ProtoBuf.IExtensible
  {
    private int _cardId;
    private int _deckPos;
    private int _deck;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardId
    {
      get { return _cardId; }
      set { _cardId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"deckPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deckPos
    {
      get { return _deckPos; }
      set { _deckPos = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"deck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deck
    {
      get { return _deck; }
      set { _deck = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one card by cardId after the token.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SCardUpgrade")]
  public class C2SCardUpgrade : global::ProtoBuf.IExtensible
  {
    private string _token;
    private int _cardId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardId
    {
      get { return _cardId; }
      set { _cardId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply returning one CardInfo as a required nested message, plus a repeated ChangeItem list.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"S2CCardUpgrade")]
  public class S2CCardUpgrade : global::ProtoBuf.IExtensible
  {
    private CardInfo _cardInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardInfo cardInfo
    {
      get { return _cardInfo; }
      set { _cardInfo = value; }
    }
    /// <summary>
    /// Created with the object and appended to on read, so a reply with no changes decodes to an
    /// empty list, never null.
    /// </summary>
    private readonly List<ChangeItem> _changeItem = new List<ChangeItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"changeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChangeItem> changeItem
    {
      get { return _changeItem; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying only the token. Its S2C counterpart holds nothing but a ChangeItem list.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SPlayerProperty")]
  public class C2SPlayerProperty : global::ProtoBuf.IExtensible
  {
    private string _token;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable(), ProtoContract(Name = @"S2CPlayerProperty")]
  public class S2CPlayerProperty : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same readonly-list pattern: callers add to changeItem rather than assign it, since the
    /// property has no setter.
    /// </summary>
    private readonly List<ChangeItem> _changeItem = new List<ChangeItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"changeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChangeItem> changeItem
    {
      get { return _changeItem; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying only the token; S2CCardAll holds the matching card, deck and hero data.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SCardAll")]
  public class C2SCardAll : global::ProtoBuf.IExtensible
  {
    private string _token;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with the same kinds of card, deck and hero data as S2CLogin but under tags 1 to 8, where
  /// S2CLogin uses 8 to 24. The two layouts cannot be read with each other's class.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"S2CCardAll")]
  public class S2CCardAll : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declared first but encoded at tags 6 to 8, after the lists, because protobuf-net orders
    /// members by tag, not by declaration.
    /// </summary>
    private int _hero1;
    private int _hero2;
    private int _hero3;
    private readonly List<CardInfo> _cards = new List<CardInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CardInfo> cards
    {
      get { return _cards; }
    }
    
    private readonly List<int> _cardDeck1 = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cardDeck1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> cardDeck1
    {
      get { return _cardDeck1; }
    }
    
    private readonly List<int> _cardDeck2 = new List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"cardDeck2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> cardDeck2
    {
      get { return _cardDeck2; }
    }
    
    private readonly List<int> _cardDeck3 = new List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"cardDeck3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> cardDeck3
    {
      get { return _cardDeck3; }
    }
    
    private readonly List<HeroInfo> _heroList = new List<HeroInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<HeroInfo> heroList
    {
      get { return _heroList; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hero1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero1
    {
      get { return _hero1; }
      set { _hero1 = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"hero2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero2
    {
      get { return _hero2; }
      set { _hero2 = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hero3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero3
    {
      get { return _hero3; }
      set { _hero3 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request pairing a NewCheckType value with an int id. The enum goes out as its numeric value at
  /// tag 2.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SChangeNewCheck")]
  public class C2SChangeNewCheck : global::ProtoBuf.IExtensible
  {
    private string _token;
    private NewCheckType _type;
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public NewCheckType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply whose only field, resStat, is required, so a value of 0 still appears on the wire.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"S2CChangeNewCheck")]
  public class S2CChangeNewCheck : global::ProtoBuf.IExtensible
  {
    private int _resStat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"resStat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resStat
    {
      get { return _resStat; }
      set { _resStat = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five required int counters at tags 1 to 5, each written even when zero.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"PlayerState")]
  public class PlayerState : global::ProtoBuf.IExtensible
  {
    private int _win;
    private int _cardSum;
    private int _winThree;
    private int _trophyMax;
    private int _donateCardSum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win
    {
      get { return _win; }
      set { _win = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardSum
    {
      get { return _cardSum; }
      set { _cardSum = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"winThree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winThree
    {
      get { return _winThree; }
      set { _winThree = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"trophyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int trophyMax
    {
      get { return _trophyMax; }
      set { _trophyMax = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"donateCardSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int donateCardSum
    {
      get { return _donateCardSum; }
      set { _donateCardSum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request whose second field, selPId, is a required string and is written even when empty.
  /// </summary>
  [Serializable(), ProtoContract(Name = @"C2SPlayerInfo")]
  public class C2SPlayerInfo : global::ProtoBuf.IExtensible
  {
    private string _token;
    private string _selPId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"selPId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string selPId
    {
      get { return _selPId; }
      set { _selPId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
