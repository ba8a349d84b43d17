/*
 * Defines three protobuf-net message contracts. CardPackageReward is a pair of ints, and
 * C2SActivityReward holds a list of them next to a token and two activity ids. S2CActivityReward
 * holds a ChangeItem list plus an activity id, sub id, type and state. None of the classes has
 * logic. The ProtoMember tag numbers, not the property names, fix the wire layout, so a tag must
 * match what any peer reads or writes.
 */
namespace DortaZo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    
    
    /// <summary>
    /// Both members are required, so protobuf-net writes them even when they are 0. For example,
    /// packId 5 with selectId 0 gives four bytes: 0x08 0x05 0x10 0x00.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="CardPackageReward")]
    public class CardPackageReward : global::ProtoBuf.IExtensible
    {
        private int _packId;
        private int _selectId;
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It keeps
        /// fields read from the wire whose tags no ProtoMember here claims, so they are written
        /// back out on re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        public CardPackageReward()
        {
        }

        /// <summary>
        /// Explicit IExtensible implementation called by protobuf-net. Passing the field by ref
        /// lets the helper allocate the extension and store it in this instance the first time it
        /// is asked to.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 becomes 0xAC 0x02, and any negative
        /// value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="packId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int packId
        {
            get
            {
                return this._packId;
            }
            set
            {
                this._packId = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="selectId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int selectId
        {
            get
            {
                return this._selectId;
            }
            set
            {
                this._selectId = value;
            }
        }
    }

    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SActivityReward")]
    public class C2SActivityReward : global::ProtoBuf.IExtensible
    {
        
        private string _token;
        private int _activityId;
        private int _activityIdSub;
        private global::ProtoBuf.IExtension extensionObject;
        public C2SActivityReward()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Length-prefixed UTF-8 string under tag 1 (key 0x0A).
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
        
        /// <summary>
        /// Because the member is required, a sub id of 0 is still sent, as key 0x18 followed by
        /// 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="activityIdSub", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityIdSub
        {
            get
            {
                return this._activityIdSub;
            }
            set
            {
                this._activityIdSub = value;
            }
        }
        
        /// <summary>
        /// Get-only and created with the object, so cardPackList is never null. Decoding into an
        /// instance that already holds entries appends to them. Each entry is written as its own
        /// length-delimited record under tag 4 (key 0x22), and an empty list writes nothing.
        /// </summary>
        private readonly List<CardPackageReward> _cardPackList = new List<CardPackageReward>();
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
    /// Members are listed here in a different order from their tags. Only the tag numbers decide
    /// where each one goes on the wire.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CActivityReward")]
    public class S2CActivityReward : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;

        public S2CActivityReward()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Same get-only pattern as cardPackList: the list is never null, it is appended to on
        /// decode, and it is left out of the output when empty.
        /// </summary>
        private readonly List<ChangeItem> _items = new List<ChangeItem>();

        [global::ProtoBuf.ProtoMember(1, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChangeItem> items
        {
            get
            {
                return this._items;
            }
        }
        
        private int _activityId;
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

        private int _activityIdSub;
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="activityIdSub", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityIdSub
        {
            get
            {
                return this._activityIdSub;
            }
            set
            {
                this._activityIdSub = value;
            }
        }

        /// <summary>
        /// Written as its integer value in a varint under tag 4 (key 0x20). The state under tag 5
        /// follows the same encoding.
        /// </summary>
        private ActivityType _type;
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        private ActivityState _state;
        [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public ActivityState state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
    }
}
