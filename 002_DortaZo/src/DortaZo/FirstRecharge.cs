/*
 * Declares six protobuf-net message contracts in three pairs whose names share a suffix:
 * FirstRechargeGift, FirstBuyDouble, and GiftCodeTake with GiftCoceTake. Each C2S class opens with
 * a required token string at tag 1. The S2C classes carry activity ids, flags, a result code and,
 * in two cases, ChangeItem lists. C2SFirstRechargeGift reuses CardPackageReward from
 * ActivityReward.cs for its card-pack list. Every class keeps an extension object so that unknown
 * tags survive re-serialization.
 */
namespace DortaZo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    
    
    /// <summary>
    /// Tags 1 to 3 are required and always written. The card-pack list at tag 4 is the only
    /// optional member.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SFirstRechargeGift")]
    public class C2SFirstRechargeGift : global::ProtoBuf.IExtensible
    {

        private string _token;
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 pass through unchanged. Because
        /// it is required, 0 is still written, as key 0x10 then 0x00.
        /// </summary>
        private int _getOrReceive;
        private int _activityId;
        /// <summary>
        /// Readonly and initialized inline, so cardPackList is never null. Decoding into an
        /// instance that already holds entries appends to them instead of replacing them.
        /// </summary>
        private readonly List<CardPackageReward> _cardPackList = new List<CardPackageReward>();
        private global::ProtoBuf.IExtension extensionObject;

        public C2SFirstRechargeGift()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="token", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="getOrReceive", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int getOrReceive
        {
            get
            {
                return this._getOrReceive;
            }
            set
            {
                this._getOrReceive = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="activityId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityId
        {
            get
            {
                return this._activityId;
            }
            set
            {
                this._activityId = value;
            }
        }

        /// <summary>
        /// Has no IsRequired, so an empty list emits no bytes, and a reader then sees an empty list
        /// rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name="cardPackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardPackageReward> cardPackList
        {
            get
            {
                return this._cardPackList;
            }
        }
    }
    
    /// <summary>
    /// Shares activityId and getOrReceive with C2SFirstRechargeGift, but at tags 1 and 4 instead of
    /// 3 and 2. Code that copies between the two must match members by name, not by tag.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CFirstRechargeGift")]
    public class S2CFirstRechargeGift : global::ProtoBuf.IExtensible
    {

        private int _activityId;
        private readonly List<ChangeItem> _items = new List<ChangeItem>();

        /// <summary>
        /// Uses the same ActivityState type that S2CActivityReward uses for state. It is written as
        /// its integer value under tag 2.
        /// </summary>
        private ActivityState _canReceive;
        private int _getOrReceive;
        private global::ProtoBuf.IExtension extensionObject;

        public S2CFirstRechargeGift()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="activityId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityId
        {
            get
            {
                return this._activityId;
            }
            set
            {
                this._activityId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="canReceive", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public ActivityState canReceive
        {
            get
            {
                return this._canReceive;
            }
            set
            {
                this._canReceive = value;
            }
        }
        
        /// <summary>
        /// Optional repeated field at tag 3. Each ChangeItem is written in list order, and an empty
        /// list adds nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChangeItem> items
        {
            get
            {
                return this._items;
            }
        }
        
        /// <summary>
        /// Required, so a getOrReceive of 0 is sent explicitly under tag 4 (key 0x20 then 0x00).
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="getOrReceive", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int getOrReceive
        {
            get
            {
                return this._getOrReceive;
            }
            set
            {
                this._getOrReceive = value;
            }
        }
    }
    
    /// <summary>
    /// Carries only a required token and activity id, at the same tags as C2SGrowthFund and
    /// C2SMonthlyPackage.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SFirstBuyDouble")]
    public class C2SFirstBuyDouble : global::ProtoBuf.IExtensible
    {

        private string _token;
        private int _activityId;
        private global::ProtoBuf.IExtension extensionObject;

        public C2SFirstBuyDouble()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="token", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="activityId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityId
        {
            get
            {
                return this._activityId;
            }
            set
            {
                this._activityId = value;
            }
        }
    }
    
    /// <summary>
    /// sellout is a required bool. So false is sent as key 0x10 followed by 0x00, and true as 0x10
    /// 0x01.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CFirstBuyDouble")]
    public class S2CFirstBuyDouble : global::ProtoBuf.IExtensible
    {

        private int _activityId;
        private bool _sellout;
        private global::ProtoBuf.IExtension extensionObject;

        public S2CFirstBuyDouble()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="activityId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityId
        {
            get
            {
                return this._activityId;
            }
            set
            {
                this._activityId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="sellout", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public bool sellout
        {
            get
            {
                return this._sellout;
            }
            set
            {
                this._sellout = value;
            }
        }
    }
    
    /// <summary>
    /// Both members are strings at tags 1 and 2, each written as a length-prefixed UTF-8 value. For
    /// example, a six-character ASCII code costs one key byte, one length byte and six data bytes.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SGiftCodeTake")]
    public class C2SGiftCodeTake : global::ProtoBuf.IExtensible
    {

        private string _token;
        private string _code;
        private global::ProtoBuf.IExtension extensionObject;

        public C2SGiftCodeTake()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="token", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="code", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }
    }
    
    /// <summary>
    /// Unlike the other S2C classes in this group, it has no activityId. Tag 1 holds a result int
    /// and tag 2 an optional gifts list.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CGiftCoceTake")]
    public class S2CGiftCoceTake : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Required, so a result of 0 is still written. Any negative code takes ten bytes under
        /// TwosComplement.
        /// </summary>
        private int _result;
        /// <summary>
        /// Readonly and never null. Repeated decoding into the same instance appends further
        /// ChangeItem entries.
        /// </summary>
        private readonly List<ChangeItem> _gifts = new List<ChangeItem>();
        private global::ProtoBuf.IExtension extensionObject;

        public S2CGiftCoceTake()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, Name="gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChangeItem> gifts
        {
            get
            {
                return this._gifts;
            }
        }
    }
}
