#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace DortaZo {

  /// <summary>
  /// End of a PVP battle: result (0 draw), stars, score, reward chest, items, hero progress and
  /// arena.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameFinish")]
  [global::System.Serializable]
  public class S2CGameFinish : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This public parameterless constructor is what protobuf-net uses to create an instance before
    /// it assigns the fields.
    /// </summary>
    public S2CGameFinish() {}
    
    /// <summary>
    /// win is an int rather than a bool, so it can hold more than two outcomes. All nine scalar
    /// fields in this class are required and written even when 0.
    /// </summary>
    private int _win;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// getstar and losestar are two separate fields rather than one signed difference, so both can
    /// be non-zero in the same message.
    /// </summary>
    private int _getstar;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"getstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getstar
    {
      get { return _getstar; }
      set { _getstar = value; }
    }
    private int _losestar;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"losestar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int losestar
    {
      get { return _losestar; }
      set { _losestar = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// chestid carries the chest only as an id. The items themselves travel in giveitems and
    /// randomGiveItems under tags 6 and 7.
    /// </summary>
    private int _chestid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"chestid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chestid
    {
      get { return _chestid; }
      set { _chestid = value; }
    }
    /// <summary>
    /// giveitems is getter-only and preallocated, so protobuf-net appends into it. Reading a second
    /// battle end into the same instance without clearing the list first would mix the two results.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChangeItem> _giveitems = new global::System.Collections.Generic.List<ChangeItem>();
    [global::ProtoBuf.ProtoMember(6, Name=@"giveitems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChangeItem> giveitems
    {
      get { return _giveitems; }
    }

    /// <summary>
    /// randomGiveItems is a second ChangeItem list kept under its own tag, so a receiver can tell
    /// it apart from giveitems. Either list may be empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChangeItem> _randomGiveItems = new global::System.Collections.Generic.List<ChangeItem>();
    [global::ProtoBuf.ProtoMember(7, Name=@"randomGiveItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChangeItem> randomGiveItems
    {
      get { return _randomGiveItems; }
    }

    /// <summary>
    /// heroid, herolv and heroexp give the hero's id, level and experience as three separate
    /// required varints, and arenaLevel follows under tag 11.
    /// </summary>
    private int _heroid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private int _herolv;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"herolv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int herolv
    {
      get { return _herolv; }
      set { _herolv = value; }
    }
    private int _heroexp;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"heroexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int heroexp
    {
      get { return _heroexp; }
      set { _heroexp = value; }
    }
    private int _arenaLevel;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"arenaLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int arenaLevel
    {
      get { return _arenaLevel; }
      set { _arenaLevel = value; }
    }
    /// <summary>
    /// extensionObject stays null until protobuf-net reads a tag this class does not declare, or a
    /// caller passes createIfMissing true. It is then created once and reused, and the same holds
    /// in every class in this file.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Result of a card drop: result 0 is a refusal; cliidx is the client's own drop index.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameUseItemResult")]
  [global::System.Serializable]
  public class S2CGameUseItemResult : global::ProtoBuf.IExtensible
  {
    public S2CGameUseItemResult() {}
    
    /// <summary>
    /// side is required, so it is written even when it is 0.
    /// </summary>
    private int _side;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int side
    {
      get { return _side; }
      set { _side = value; }
    }
    private int _itemid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _result;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Matching a result on cliidx rather than on itemid keeps two drops of the same itemid apart.
    /// </summary>
    private int _cliidx;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cliidx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cliidx
    {
      get { return _cliidx; }
      set { _cliidx = value; }
    }
    /// <summary>
    /// curpower is sent with every result, refusals included, because all five fields are required.
    /// </summary>
    private int _curpower;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"curpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curpower
    {
      get { return _curpower; }
      set { _curpower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Object move notice. The client reads no field of it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameMakeMove")]
  [global::System.Serializable]
  public class S2CGameMakeMove : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no declared fields, any tags a sender includes are not lost: protobuf-net stores them
    /// in extensionObject, which GetExtensionObject returns.
    /// </summary>
    public S2CGameMakeMove() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Move target of one unit.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SyncObjPos")]
  [global::System.Serializable]
  public class SyncObjPos : global::ProtoBuf.IExtensible
  {
    public SyncObjPos() {}
    
    /// <summary>
    /// id and tarid are plain ints, and this class checks no link between them.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _tarid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tarid
    {
      get { return _tarid; }
      set { _tarid = value; }
    }
    /// <summary>
    /// tox and toy are integer coordinates. A negative coordinate is legal, but under
    /// TwosComplement each one costs ten varint bytes.
    /// </summary>
    private int _tox;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tox
    {
      get { return _tox; }
      set { _tox = value; }
    }
    private int _toy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"toy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toy
    {
      get { return _toy; }
      set { _toy = value; }
    }
    /// <summary>
    /// speed is an int, so it carries no fraction.
    /// </summary>
    private int _speed;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Move targets of several units.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameSyncMove")]
  [global::System.Serializable]
  public class S2CGameSyncMove : global::ProtoBuf.IExtensible
  {
    public S2CGameSyncMove() {}
    
    /// <summary>
    /// moveobj holds SyncObjPos entries, each written as its own length-prefixed nested message
    /// under tag 1. For example, a batch of three units gives three tag-1 entries on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SyncObjPos> _moveobj = new global::System.Collections.Generic.List<SyncObjPos>();
    [global::ProtoBuf.ProtoMember(1, Name=@"moveobj", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SyncObjPos> moveobj
    {
      get { return _moveobj; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Path point of one unit: stop 0 heads there at once, 1 queues it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameSyncPos")]
  [global::System.Serializable]
  public class S2CGameSyncPos : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike SyncObjPos, this class has no tarid and adds stop under tag 5, so tox and toy sit at
    /// tags 2 and 3 here rather than 3 and 4. The two types therefore do not share a wire layout.
    /// </summary>
    public S2CGameSyncPos() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _tox;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tox
    {
      get { return _tox; }
      set { _tox = value; }
    }
    private int _toy;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"toy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toy
    {
      get { return _toy; }
      set { _toy = value; }
    }
    private int _speed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    /// <summary>
    /// stop is an int, so values other than 0 and 1 can arrive and are not rejected here.
    /// </summary>
    private int _stop;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"stop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stop
    {
      get { return _stop; }
      set { _stop = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Spell hit centred on cenx, ceny.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameMakeMagicHarm")]
  [global::System.Serializable]
  public class S2CGameMakeMagicHarm : global::ProtoBuf.IExtensible
  {
    public S2CGameMakeMagicHarm() {}
    
    private int _skillid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    /// <summary>
    /// cenx and ceny are required integer coordinates, written even when 0.
    /// </summary>
    private int _cenx;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cenx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cenx
    {
      get { return _cenx; }
      set { _cenx = value; }
    }
    private int _ceny;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ceny", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ceny
    {
      get { return _ceny; }
      set { _ceny = value; }
    }
    /// <summary>
    /// targets lists GameObjData entries, one nested message each. An empty list writes nothing and
    /// reads back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameObjData> _targets = new global::System.Collections.Generic.List<GameObjData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameObjData> targets
    {
      get { return _targets; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Buffs of one unit; canmove 1 lets it move.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SynObjBuffData")]
  [global::System.Serializable]
  public class SynObjBuffData : global::ProtoBuf.IExtensible
  {
    public SynObjBuffData() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// buffid is a repeated int list and is not packed, so each buff id carries its own key byte
    /// 0x10 (tag 2 &lt;&lt; 3). A unit with no buffs sends no buffid entries, and the list reads
    /// back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buffid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buffid
    {
      get { return _buffid; }
    }

    /// <summary>
    /// canmove is required, so it is sent even when the buffid list is empty.
    /// </summary>
    private int _canmove;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"canmove", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canmove
    {
      get { return _canmove; }
      set { _canmove = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Buff changes of several units.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameObjBuffChange")]
  [global::System.Serializable]
  public class S2CGameObjBuffChange : global::ProtoBuf.IExtensible
  {
    public S2CGameObjBuffChange() {}
    
    /// <summary>
    /// buffobj batches SynObjBuffData entries, one nested message each under tag 1, and they read
    /// back in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SynObjBuffData> _buffobj = new global::System.Collections.Generic.List<SynObjBuffData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buffobj", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SynObjBuffData> buffobj
    {
      get { return _buffobj; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Removed objects; id and type are paired by index.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameDelItem")]
  [global::System.Serializable]
  public class S2CGameDelItem : global::ProtoBuf.IExtensible
  {
    public S2CGameDelItem() {}
    
    /// <summary>
    /// id and type are two independent repeated lists, and nothing enforces equal lengths. Pairing
    /// them by index therefore covers only the shorter list: three ids and two types give two
    /// pairs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> id
    {
      get { return _id; }
    }

    /// <summary>
    /// type values arrive as raw ints, with no check against any set of allowed values.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> type
    {
      get { return _type; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Activation of one object: state 0 inactive, 1 active.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameObjStateChange")]
  [global::System.Serializable]
  public class S2CGameObjStateChange : global::ProtoBuf.IExtensible
  {
    public S2CGameObjStateChange() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// state is an int, so values other than 0 and 1 are not rejected by this class.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Units set straight to a new position.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameObjChangePos")]
  [global::System.Serializable]
  public class S2CGameObjChangePos : global::ProtoBuf.IExtensible
  {
    public S2CGameObjChangePos() {}
    
    /// <summary>
    /// monsts reuses SyncObjPos, so each entry also carries tarid and speed beside tox and toy,
    /// just as in S2CGameSyncMove.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SyncObjPos> _monsts = new global::System.Collections.Generic.List<SyncObjPos>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SyncObjPos> monsts
    {
      get { return _monsts; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Energy added by a unit's skill.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameSynPowerAdd")]
  [global::System.Serializable]
  public class S2CGameSynPowerAdd : global::ProtoBuf.IExtensible
  {
    public S2CGameSynPowerAdd() {}
    
    /// <summary>
    /// id, skillid and addpower are each required varints. addpower is signed, so a negative amount
    /// is not excluded.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _skillid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private int _addpower;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"addpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addpower
    {
      get { return _addpower; }
      set { _addpower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Summon cool-down shown at x, y; borntime in milliseconds.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameBorntimeShowSyn")]
  [global::System.Serializable]
  public class S2CGameBorntimeShowSyn : global::ProtoBuf.IExtensible
  {
    public S2CGameBorntimeShowSyn() {}
    
    /// <summary>
    /// borntime is a signed 32-bit int, so it reaches at most 2,147,483,647 ms, about 24.8 days. A
    /// value of 1500 ms encodes as two varint bytes.
    /// </summary>
    private int _borntime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"borntime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int borntime
    {
      get { return _borntime; }
      set { _borntime = value; }
    }
    /// <summary>
    /// x and y are required integer coordinates, in the same form as tox and toy in SyncObjPos.
    /// </summary>
    private int _x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Jump of one unit: state 1 starts it, anything else ends it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameSynMonstJump")]
  [global::System.Serializable]
  public class S2CGameSynMonstJump : global::ProtoBuf.IExtensible
  {
    public S2CGameSynMonstJump() {}
    
    /// <summary>
    /// Both fields are required, so every message carries both keys: 0x08 for id and 0x10 for
    /// state.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// New battle time part (a GameTimePartType value) and its countdown.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameCountDownChange")]
  [global::System.Serializable]
  public class S2CGameCountDownChange : global::ProtoBuf.IExtensible
  {
    public S2CGameCountDownChange() {}
    
    /// <summary>
    /// The time part is kept as a raw int in type rather than as a GameTimePartType field, so any
    /// integer deserializes without a range check.
    /// </summary>
    private int _countdown;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int countdown
    {
      get { return _countdown; }
      set { _countdown = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// New energy regeneration time.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGamePowerAddTimeChange")]
  [global::System.Serializable]
  public class S2CGamePowerAddTimeChange : global::ProtoBuf.IExtensible
  {
    public S2CGamePowerAddTimeChange() {}
    
    /// <summary>
    /// powerinctime is required, so even 0 is sent explicitly, and the whole message is then the
    /// two bytes 0x08 0x00.
    /// </summary>
    private int _powerinctime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"powerinctime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int powerinctime
    {
      get { return _powerinctime; }
      set { _powerinctime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Chat face sent by the other player.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameUserFacialChat")]
  [global::System.Serializable]
  public class S2CGameUserFacialChat : global::ProtoBuf.IExtensible
  {
    public S2CGameUserFacialChat() {}
    
    /// <summary>
    /// id is a required varint, so any id below 128 fits the entire message in two bytes.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
