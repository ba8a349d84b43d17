/*
 * Declares four protobuf-net message contracts in two pairs. C2SGrowthFund and C2SGrowthFundBuy
 * have the same members at the same tags: token at 1 and activityId at 2. S2CGrowthFund and
 * S2CGrowthFundBuy likewise match each other, with activityId, buyCost, canBuy and items at tags 1
 * to 4. The contract name is not written into the message bytes. So bytes produced by one class of
 * a pair decode cleanly as the other, and anything that tells them apart has to come from outside
 * the message.
 */
namespace DortaZo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SGrowthFund")]
    public class C2SGrowthFund : global::ProtoBuf.IExtensible
    {

        private string _token;
        private int _activityId;
        private global::ProtoBuf.IExtension extensionObject;
        public C2SGrowthFund()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Length-prefixed UTF-8 under tag 1. Required like every scalar member here.
        /// </summary>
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
    /// Combines a single ChangeItem cost, a required canBuy flag and a repeated SevenLoginItem
    /// list.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CGrowthFund")]
    public class S2CGrowthFund : global::ProtoBuf.IExtensible
    {
        
        private int _activityId;
        /// <summary>
        /// A single ChangeItem rather than a list. Unlike items, it has a setter and stays null
        /// until assigned. It is marked required at tag 2.
        /// </summary>
        private ChangeItem _buyCost;
        /// <summary>
        /// Encoded as a one-byte varint. Because it is required, false is written rather than
        /// omitted, as key 0x18 then 0x00.
        /// </summary>
        private bool _canBuy;
        /// <summary>
        /// Readonly list, so it is never null. It is appended to on decode and absent from the
        /// output when empty.
        /// </summary>
        private readonly List<SevenLoginItem> _items = new List<SevenLoginItem>();
        private global::ProtoBuf.IExtension extensionObject;

        public S2CGrowthFund()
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
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="buyCost", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public ChangeItem buyCost
        {
            get
            {
                return this._buyCost;
            }
            set
            {
                this._buyCost = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="canBuy", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public bool canBuy
        {
            get
            {
                return this._canBuy;
            }
            set
            {
                this._canBuy = value;
            }
        }
        
        /// <summary>
        /// Optional repeated field at tag 4. Each SevenLoginItem is written in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SevenLoginItem> items
        {
            get
            {
                return this._items;
            }
        }
    }
    
    /// <summary>
    /// Same two members, types and tags as C2SGrowthFund.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SGrowthFundBuy")]
    public class C2SGrowthFundBuy : global::ProtoBuf.IExtensible
    {
        
        private string _token;
        private int _activityId;
        private global::ProtoBuf.IExtension extensionObject;

        public C2SGrowthFundBuy()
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
    /// Same four members, types and tags as S2CGrowthFund. A tag or type change must be made in
    /// both classes for them to stay interchangeable on the wire.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CGrowthFundBuy")]
    public class S2CGrowthFundBuy : global::ProtoBuf.IExtensible
    {
        
        private int _activityId;
        /// <summary>
        /// Like the matching field in S2CGrowthFund, it starts null and needs assigning before
        /// serialization if a cost is to be sent.
        /// </summary>
        private ChangeItem _buyCost;
        private bool _canBuy;
        /// <summary>
        /// Never null, appended to on decode, and omitted from the output when empty.
        /// </summary>
        private readonly List<SevenLoginItem> _items = new List<SevenLoginItem>();
        private global::ProtoBuf.IExtension extensionObject;

        public S2CGrowthFundBuy()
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
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="buyCost", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public ChangeItem buyCost
        {
            get
            {
                return this._buyCost;
            }
            set
            {
                this._buyCost = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="canBuy", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public bool canBuy
        {
            get
            {
                return this._canBuy;
            }
            set
            {
                this._canBuy = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SevenLoginItem> items
        {
            get
            {
                return this._items;
            }
        }
    }
}
