/*
 * Declares two protobuf-net message contracts. One carries a token, an int win flag and a mailId;
 * the other carries only a mailId. The mailId tag differs between them: 3 in the first, 1 in the
 * second. Both keep an extension object so fields with unknown tags survive a round trip.
 */
namespace DortaZo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SPveEndFight")]
    public class C2SPveEndFight : global::ProtoBuf.IExtensible
    {

        private string _token;
        private int _win;
        private int _mailId;
        private global::ProtoBuf.IExtension extensionObject;
        public C2SPveEndFight()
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
        
        /// <summary>
        /// An int rather than a bool, so any value passes through unchanged. Because it is
        /// required, 0 is sent as key 0x10 then 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="win", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int win
        {
            get
            {
                return this._win;
            }
            set
            {
                this._win = value;
            }
        }
        
        /// <summary>
        /// Tag 3 here but tag 1 in S2CPveEndFight, so the two classes must be mapped by member
        /// name, not tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="mailId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int mailId
        {
            get
            {
                return this._mailId;
            }
            set
            {
                this._mailId = value;
            }
        }
    }


    /// <summary>
    /// Its only member is required. So the smallest message is two bytes: key 0x08 followed by a
    /// one-byte varint, which fits mailId values 0 to 127.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CPveEndFight")]
    public class S2CPveEndFight : global::ProtoBuf.IExtensible
    {

        private int _mailId;
        private global::ProtoBuf.IExtension extensionObject;
        public S2CPveEndFight()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="mailId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int mailId
        {
            get
            {
                return this._mailId;
            }
            set
            {
                this._mailId = value;
            }
        }
    }
}
