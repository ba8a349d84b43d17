/*
 * Declares three protobuf-net message contracts. C2SMonthlyPackage and C2SMonthlyPackageBuy each
 * carry only a token and an activity id at tags 1 and 2, so they are identical on the wire.
 * S2CMonthlyPackage carries an activity id, a duration, a description, a ChangeItem list, an
 * ActivityState and a single ItemShow. Each class keeps an extension object for unknown tags and
 * contains no logic.
 */
namespace DortaZo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SMonthlyPackage")]
    public class C2SMonthlyPackage : global::ProtoBuf.IExtensible
    {

        private string _token;
        private int _activityId;
        private global::ProtoBuf.IExtension extensionObject;

        public C2SMonthlyPackage()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Length-prefixed UTF-8 under tag 1. It stays null until assigned.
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
    /// Five required members and one optional list, with tags running 1 to 6 in declaration order.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CMonthlyPackage")]
    public class S2CMonthlyPackage : global::ProtoBuf.IExtensible
    {

        private int _activityId;
        /// <summary>
        /// A plain int with no unit fixed by this class. Because it is required, 0 is written, as
        /// key 0x10 then 0x00.
        /// </summary>
        private int _duration;
        /// <summary>
        /// String at tag 3, null until set.
        /// </summary>
        private string _desc;
        /// <summary>
        /// Readonly, so it is never null. Decoding into a used instance appends to it, and an empty
        /// list emits nothing under tag 4.
        /// </summary>
        private readonly List<ChangeItem> _items = new List<ChangeItem>();

        /// <summary>
        /// Same ActivityState type as S2CActivityReward.state and S2CFirstRechargeGift.canReceive.
        /// It is written as its integer value under tag 5 (key 0x28).
        /// </summary>
        private ActivityState _receive;
        /// <summary>
        /// A single ItemShow value with a setter, unlike the get-only list. It stays null until
        /// assigned and is marked required at tag 6.
        /// </summary>
        private ItemShow _mallMonthly;
        private global::ProtoBuf.IExtension extensionObject;

        public S2CMonthlyPackage()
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
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="duration", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int duration
        {
            get
            {
                return this._duration;
            }
            set
            {
                this._duration = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="desc", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                this._desc = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChangeItem> items
        {
            get
            {
                return this._items;
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="receive", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public ActivityState receive
        {
            get
            {
                return this._receive;
            }
            set
            {
                this._receive = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="mallMonthly", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public ItemShow mallMonthly
        {
            get
            {
                return this._mallMonthly;
            }
            set
            {
                this._mallMonthly = value;
            }
        }
    }

    /// <summary>
    /// Has the same layout as C2SMonthlyPackage. Its bytes cannot be told apart from that message's
    /// bytes without framing outside the message.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SMonthlyPackageBuy")]
    public class C2SMonthlyPackageBuy : global::ProtoBuf.IExtensible
    {

        private string _token;
        private int _activityId;
        private global::ProtoBuf.IExtension extensionObject;

        public C2SMonthlyPackageBuy()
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
}
