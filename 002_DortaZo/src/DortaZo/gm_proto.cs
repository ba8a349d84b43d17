#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace DortaZo {

  /// <summary>
  /// Name fixes the protobuf message name that protobuf-net reports for this contract, so renaming
  /// the C# class does not change it. Serializable also lets .NET runtime serializers handle the
  /// type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameMonstData")]
  [global::System.Serializable]
  public class GameMonstData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this public parameterless constructor to create an instance before
    /// filling it. Every int starts at 0 until a value is read.
    /// </summary>
    public GameMonstData() {}
    
    private int _id;
    /// <summary>
    /// IsRequired = true makes protobuf-net always write this field, even when it is 0, instead of
    /// omitting it as a default. TwosComplement stores the int as a plain varint: 300 takes two
    /// bytes, while any negative value takes ten, because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _tbid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tbid
    {
      get { return _tbid; }
      set { _tbid = value; }
    }
    private int _side;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int side
    {
      get { return _side; }
      set { _side = value; }
    }
    private int _x;
    /// <summary>
    /// x and y are written as plain ints at tags 4 and 5. The contract applies no range, unit or
    /// scaling, so that is left to the code that reads them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _maxhp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxhp
    {
      get { return _maxhp; }
      set { _maxhp = value; }
    }
    private int _maxshield;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxshield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxshield
    {
      get { return _maxshield; }
      set { _maxshield = value; }
    }
    private int _hp;
    /// <summary>
    /// hp and maxhp are independent fields. Nothing here keeps hp at or below maxhp, so a received
    /// message can carry any pair of values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _borntime;
    /// <summary>
    /// Tag 10 follows tag 8, and this contract defines no field 9. Fields are identified on the
    /// wire by tag number, not by declaration order. A field 9 sent by a peer therefore lands in
    /// the extension slot instead of being lost. Changing any tag number breaks compatibility with
    /// data already encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"borntime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int borntime
    {
      get { return _borntime; }
      set { _borntime = value; }
    }
    /// <summary>
    /// Holds the raw bytes of any field whose tag this contract does not know. protobuf-net fills
    /// it while reading and writes it back while serializing, so unknown data survives a
    /// read-modify-write round trip. It stays null until first needed.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the slot through the ref parameter only when
    /// createIfMissing is true; with false on a message that has no extension data it returns null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// isfly is carried as an int, not a bool, so any integer can arrive in it. speed is the only
  /// optional field in this record; every other field is always written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameMagicSkillData")]
  [global::System.Serializable]
  public class GameMagicSkillData : global::ProtoBuf.IExtensible
  {
    public GameMagicSkillData() {}
    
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
    private int _side;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int side
    {
      get { return _side; }
      set { _side = value; }
    }
    private int _isfly;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isfly", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isfly
    {
      get { return _isfly; }
      set { _isfly = value; }
    }
    private int _tox;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tox
    {
      get { return _tox; }
      set { _tox = value; }
    }
    private int _toy;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"toy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toy
    {
      get { return _toy; }
      set { _toy = value; }
    }
    private int _speed = default(int);
    /// <summary>
    /// Optional with DefaultValue 0: protobuf-net skips speed when it equals 0, and a message
    /// without the field leaves it at 0. A receiver therefore cannot tell a speed of 0 from no
    /// speed sent. Example: speed = 0 adds no bytes, while speed = 5 adds one key byte plus one
    /// value byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private int _tbid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"tbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tbid
    {
      get { return _tbid; }
      set { _tbid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Smallest entity record: id, tbid and lasttime, all required. The contract gives lasttime no
  /// unit.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameWeatherData")]
  [global::System.Serializable]
  public class GameWeatherData : global::ProtoBuf.IExtensible
  {
    public GameWeatherData() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _tbid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tbid
    {
      get { return _tbid; }
      set { _tbid = value; }
    }
    private int _lasttime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"lasttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lasttime
    {
      get { return _lasttime; }
      set { _lasttime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same fields as the weather record plus a position. Because x and y take tags 3 and 4, lasttime
  /// sits at tag 5 here but at tag 3 in the weather record. Code that reads raw bytes must not
  /// assume the two records share tag numbers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameTrapData")]
  [global::System.Serializable]
  public class GameTrapData : global::ProtoBuf.IExtensible
  {
    public GameTrapData() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _tbid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tbid
    {
      get { return _tbid; }
      set { _tbid = value; }
    }
    private int _x;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _lasttime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"lasttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lasttime
    {
      get { return _lasttime; }
      set { _lasttime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Full snapshot message: one map level, a list for each kind of entity, and timing values. The
  /// lists use tags 2–5 and 9–10, required scalars fill tags 1 and 6–8, and type and eventflag at
  /// tags 11 and 12 are the only optional scalars.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameStartData")]
  [global::System.Serializable]
  public class S2CGameStartData : global::ProtoBuf.IExtensible
  {
    public S2CGameStartData() {}
    
    private int _maplv;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"maplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maplv
    {
      get { return _maplv; }
      set { _maplv = value; }
    }
    /// <summary>
    /// The lists have no setter and are created once with the object. While reading, protobuf-net
    /// appends each repeated element into the existing list, so merging into an instance that
    /// already holds entries adds to them rather than replacing them. An empty list writes nothing,
    /// and a message without the field yields an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameChaData> _chars = new global::System.Collections.Generic.List<GameChaData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"chars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameChaData> chars
    {
      get { return _chars; }
    }

    private readonly global::System.Collections.Generic.List<GameTowerData> _towers = new global::System.Collections.Generic.List<GameTowerData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"towers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameTowerData> towers
    {
      get { return _towers; }
    }

    /// <summary>
    /// Each GameMonstData is written as a length-prefixed nested message under tag 4. Three
    /// monsters produce three separate tag-4 entries in list order, and reading restores that
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameMonstData> _monsts = new global::System.Collections.Generic.List<GameMonstData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"monsts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameMonstData> monsts
    {
      get { return _monsts; }
    }

    /// <summary>
    /// This list is named magic here but magics in the create message, and its tag is 5 here but 4
    /// there. Only the tag number matters on the wire; the name does not.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameMagicSkillData> _magic = new global::System.Collections.Generic.List<GameMagicSkillData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameMagicSkillData> magic
    {
      get { return _magic; }
    }

    private int _powerinctime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"powerinctime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int powerinctime
    {
      get { return _powerinctime; }
      set { _powerinctime = value; }
    }
    private int _countdown;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int countdown
    {
      get { return _countdown; }
      set { _countdown = value; }
    }
    /// <summary>
    /// timestamp is a 32-bit int, so it holds values up to 2,147,483,647. The contract sets no unit
    /// or epoch for it.
    /// </summary>
    private int _timestamp;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private readonly global::System.Collections.Generic.List<GameWeatherData> _weathers = new global::System.Collections.Generic.List<GameWeatherData>();
    [global::ProtoBuf.ProtoMember(9, Name=@"weathers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameWeatherData> weathers
    {
      get { return _weathers; }
    }

    private readonly global::System.Collections.Generic.List<GameTrapData> _traps = new global::System.Collections.Generic.List<GameTrapData>();
    [global::ProtoBuf.ProtoMember(10, Name=@"traps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameTrapData> traps
    {
      get { return _traps; }
    }

    /// <summary>
    /// Optional like eventflag: a value of 0 is not written. Data that lacks tags 11 and 12 reads
    /// as type 0 and eventflag 0.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _eventflag = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"eventflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eventflag
    {
      get { return _eventflag; }
      set { _eventflag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Declaration order differs from tag order here: power is tag 2 and countdown is tag 1.
  /// protobuf-net writes members in tag order, so countdown comes before power in the bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameReadyData")]
  [global::System.Serializable]
  public class S2CGameReadyData : global::ProtoBuf.IExtensible
  {
    public S2CGameReadyData() {}
    
    /// <summary>
    /// A repeated int without IsPacked, so each element is written as its own key-and-varint pair.
    /// Example: the list [3, 7] costs four bytes (key, 3, key, 7). An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _power = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> power
    {
      get { return _power; }
    }

    private int _countdown;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int countdown
    {
      get { return _countdown; }
      set { _countdown = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries newly created entities: any mix of towers, monsters, magic skills, weather and traps,
  /// with a seq and a timestamp. Compared with the start message it has no chars list and no map
  /// level, and its tags are numbered differently: monsts is tag 3 here and tag 4 there.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameCreateNewItem")]
  [global::System.Serializable]
  public class S2CGameCreateNewItem : global::ProtoBuf.IExtensible
  {
    public S2CGameCreateNewItem() {}
    
    /// <summary>
    /// seq is a plain required int. Nothing in the contract increments or checks it, so ordering or
    /// duplicate detection by seq must happen in the code that consumes these messages.
    /// </summary>
    private int _seq;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private readonly global::System.Collections.Generic.List<GameTowerData> _towers = new global::System.Collections.Generic.List<GameTowerData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"towers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameTowerData> towers
    {
      get { return _towers; }
    }

    private readonly global::System.Collections.Generic.List<GameMonstData> _monsts = new global::System.Collections.Generic.List<GameMonstData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"monsts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameMonstData> monsts
    {
      get { return _monsts; }
    }

    private readonly global::System.Collections.Generic.List<GameMagicSkillData> _magics = new global::System.Collections.Generic.List<GameMagicSkillData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"magics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameMagicSkillData> magics
    {
      get { return _magics; }
    }

    private int _timestamp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private readonly global::System.Collections.Generic.List<GameWeatherData> _weathers = new global::System.Collections.Generic.List<GameWeatherData>();
    [global::ProtoBuf.ProtoMember(6, Name=@"weathers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameWeatherData> weathers
    {
      get { return _weathers; }
    }

    private readonly global::System.Collections.Generic.List<GameTrapData> _traps = new global::System.Collections.Generic.List<GameTrapData>();
    [global::ProtoBuf.ProtoMember(7, Name=@"traps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameTrapData> traps
    {
      get { return _traps; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One skill use: atkid, type, tarid and skillid, all required. Because required fields are
  /// written even when 0, a tarid of 0 is sent explicitly rather than omitted.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameSkillUseStartData")]
  [global::System.Serializable]
  public class GameSkillUseStartData : global::ProtoBuf.IExtensible
  {
    public GameSkillUseStartData() {}
    
    private int _atkid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"atkid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int atkid
    {
      get { return _atkid; }
      set { _atkid = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _tarid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tarid
    {
      get { return _tarid; }
      set { _tarid = value; }
    }
    private int _skillid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Batches any number of skill-use records under one seq and timestamp. An empty skills list
  /// still produces a valid message holding just the two required scalars.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameSkillStart")]
  [global::System.Serializable]
  public class S2CGameSkillStart : global::ProtoBuf.IExtensible
  {
    public S2CGameSkillStart() {}
    
    private int _seq;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private readonly global::System.Collections.Generic.List<GameSkillUseStartData> _skills = new global::System.Collections.Generic.List<GameSkillUseStartData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameSkillUseStartData> skills
    {
      get { return _skills; }
    }

    private int _timestamp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The target appears as tarid (tag 6) and as the point tarx/tary (tags 7 and 8). All three are
  /// optional with default 0, next to a required tartype. Because zeros are never written, a target
  /// at x = 0 or with id 0 looks the same as no value, so a reader cannot use field presence to
  /// choose between them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameSkillflyData")]
  [global::System.Serializable]
  public class GameSkillflyData : global::ProtoBuf.IExtensible
  {
    public GameSkillflyData() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _atkid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"atkid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int atkid
    {
      get { return _atkid; }
      set { _atkid = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _skillid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private int _tartype;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tartype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tartype
    {
      get { return _tartype; }
      set { _tartype = value; }
    }
    private int _tarid = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tarid
    {
      get { return _tarid; }
      set { _tarid = value; }
    }
    private int _tarx = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tarx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tarx
    {
      get { return _tarx; }
      set { _tarx = value; }
    }
    private int _tary = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tary", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tary
    {
      get { return _tary; }
      set { _tary = value; }
    }
    /// <summary>
    /// speed is required here at tag 9, while GameMagicSkillData keeps speed optional. This record
    /// therefore always sends a speed value, 0 included.
    /// </summary>
    private int _speed;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Same envelope shape as the skill-start message: seq at tag 1, a list at tag 2, timestamp at
  /// tag 3. Protobuf bytes carry no type name, so their byte layouts alone do not show which of the
  /// two was sent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameSkillFly")]
  [global::System.Serializable]
  public class S2CGameSkillFly : global::ProtoBuf.IExtensible
  {
    public S2CGameSkillFly() {}
    
    private int _seq;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private readonly global::System.Collections.Generic.List<GameSkillflyData> _flyskills = new global::System.Collections.Generic.List<GameSkillflyData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"flyskills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameSkillflyData> flyskills
    {
      get { return _flyskills; }
    }

    private int _timestamp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One hit target: id, type, harm and hp, all required. Nothing here ties hp to harm, so both are
  /// transmitted as given.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GameObjData")]
  [global::System.Serializable]
  public class GameObjData : global::ProtoBuf.IExtensible
  {
    public GameObjData() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _harm;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int harm
    {
      get { return _harm; }
      set { _harm = value; }
    }
    private int _hp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One attack (atkid, type, skillid) with the list of objects it hit. An attack with no targets
  /// serializes with an empty targets list, which writes no bytes for tag 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameMakeHarm")]
  [global::System.Serializable]
  public class S2CGameMakeHarm : global::ProtoBuf.IExtensible
  {
    public S2CGameMakeHarm() {}
    
    private int _atkid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"atkid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int atkid
    {
      get { return _atkid; }
      set { _atkid = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _skillid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private readonly global::System.Collections.Generic.List<GameObjData> _targets = new global::System.Collections.Generic.List<GameObjData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameObjData> targets
    {
      get { return _targets; }
    }

    private int _timestamp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A flat single-target record rather than a list: tarid, harm, hp and atkid, with timestamp at
  /// tag 5. tarid is tag 1 and atkid is tag 4, whereas the make-harm message puts atkid at tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"S2CGameFightBackHarm")]
  [global::System.Serializable]
  public class S2CGameFightBackHarm : global::ProtoBuf.IExtensible
  {
    public S2CGameFightBackHarm() {}
    
    private int _tarid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tarid
    {
      get { return _tarid; }
      set { _tarid = value; }
    }
    private int _harm;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int harm
    {
      get { return _harm; }
      set { _harm = value; }
    }
    private int _hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _atkid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"atkid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int atkid
    {
      get { return _atkid; }
      set { _atkid = value; }
    }
    private int _timestamp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A bare coordinate pair at tags 1 and 2. Both fields are required, so even (0, 0) encodes to
  /// four bytes: a key byte and a zero byte for each.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MovePosData")]
  [global::System.Serializable]
  public class MovePosData : global::ProtoBuf.IExtensible
  {
    public MovePosData() {}
    
    private int _x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
