/*
 * Declares two protobuf-net message contracts. The small one carries a token and a mailId. The
 * large one carries a mailId plus level, hero and tower ids, a repeated card-id list, a card
 * position string and twelve further strings at tags 9 to 20. Every member except cardIds is
 * required, so each scalar member is written on every serialize, and ints set to 0 are not
 * dropped. mailId also appears in both PveEndFight classes, at tags of its own there.
 */
namespace DortaZo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    
    
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="C2SPveStartFight")]
    public class C2SPveStartFight : global::ProtoBuf.IExtensible
    {

        private string _token;
        /// <summary>
        /// mailId sits at tag 2 here, after the token. In S2CPveStartFight it is at tag 1.
        /// </summary>
        private int _mailId;
        private global::ProtoBuf.IExtension extensionObject;
        public C2SPveStartFight()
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
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="mailId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Tags 1 to 20 follow declaration order. Tags 1 to 15 fit in a one-byte key, but 16 to 20 need
    /// two. For example, the string at tag 16 has key (16 &lt;&lt; 3) | 2 = 130, written as 0x82
    /// 0x01.
    /// </summary>
    [global::System.Serializable()]
    [global::ProtoBuf.ProtoContract(Name="S2CPveStartFight")]
    public class S2CPveStartFight : global::ProtoBuf.IExtensible
    {
        
        private int _mailId;
        private int _levelId;
        private int _heroId;
        /// <summary>
        /// Readonly, so it is never null, and decoding appends to any ids already present. Without
        /// IsPacked, each id gets its own key byte 0x20 before its varint. So the ids 1, 2 and 3
        /// take six bytes.
        /// </summary>
        private readonly List<int> _cardIds = new List<int>();
        /// <summary>
        /// A single string kept apart from cardIds. This class neither parses it nor checks it
        /// against the id list.
        /// </summary>
        private string _cardPostions;
        /// <summary>
        /// towerLevel, mainTowerId and guildTowerId are required ints at tags 6 to 8. Under
        /// TwosComplement a negative value in any of them takes ten bytes.
        /// </summary>
        private int _towerLevel;
        private int _mainTowerId;
        private int _guildTowerId;
        /// <summary>
        /// loadingBG begins a run of twelve strings at tags 9 to 20. None is validated or given a
        /// default here, so each stays null until assigned.
        /// </summary>
        private string _loadingBG;
        private string _battleScene;
        private string _startText;
        private string _victoryText;
        private string _lossText;
        private string _drawText;
        private string _npcLoseTowerText;
        private string _playerLoseTowerText;
        /// <summary>
        /// specialText1 and condition1 sit at tags 17 and 18, and specialText2 and condition2 at 19
        /// and 20. Each of these needs a two-byte key.
        /// </summary>
        private string _specialText1;
        private string _condition1;
        private string _specialText2;
        private string _condition2;
        /// <summary>
        /// Holds any fields whose tags are not among 1 to 20, so they are written back out when the
        /// message is re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public S2CPveStartFight()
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
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="levelId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int levelId
        {
            get
            {
                return this._levelId;
            }
            set
            {
                this._levelId = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="heroId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroId
        {
            get
            {
                return this._heroId;
            }
            set
            {
                this._heroId = value;
            }
        }
        
        /// <summary>
        /// Carries no IsRequired, so an empty list writes nothing under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name="cardIds", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> cardIds
        {
            get
            {
                return this._cardIds;
            }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="cardPostions", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string cardPostions
        {
            get
            {
                return this._cardPostions;
            }
            set
            {
                this._cardPostions = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="towerLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int towerLevel
        {
            get
            {
                return this._towerLevel;
            }
            set
            {
                this._towerLevel = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="mainTowerId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int mainTowerId
        {
            get
            {
                return this._mainTowerId;
            }
            set
            {
                this._mainTowerId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="guildTowerId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int guildTowerId
        {
            get
            {
                return this._guildTowerId;
            }
            set
            {
                this._guildTowerId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="loadingBG", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string loadingBG
        {
            get
            {
                return this._loadingBG;
            }
            set
            {
                this._loadingBG = value;
            }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="battleScene", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string battleScene
        {
            get
            {
                return this._battleScene;
            }
            set
            {
                this._battleScene = value;
            }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="startText", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string startText
        {
            get
            {
                return this._startText;
            }
            set
            {
                this._startText = value;
            }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="victoryText", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string victoryText
        {
            get
            {
                return this._victoryText;
            }
            set
            {
                this._victoryText = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(13, IsRequired=true, Name="lossText", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string lossText
        {
            get
            {
                return this._lossText;
            }
            set
            {
                this._lossText = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="drawText", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string drawText
        {
            get
            {
                return this._drawText;
            }
            set
            {
                this._drawText = value;
            }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired=true, Name="npcLoseTowerText", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string npcLoseTowerText
        {
            get
            {
                return this._npcLoseTowerText;
            }
            set
            {
                this._npcLoseTowerText = value;
            }
        }

        [global::ProtoBuf.ProtoMember(16, IsRequired=true, Name="playerLoseTowerText", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string playerLoseTowerText
        {
            get
            {
                return this._playerLoseTowerText;
            }
            set
            {
                this._playerLoseTowerText = value;
            }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired=true, Name="specialText1", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string specialText1
        {
            get
            {
                return this._specialText1;
            }
            set
            {
                this._specialText1 = value;
            }
        }

        [global::ProtoBuf.ProtoMember(18, IsRequired=true, Name="condition1", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string condition1
        {
            get
            {
                return this._condition1;
            }
            set
            {
                this._condition1 = value;
            }
        }

        [global::ProtoBuf.ProtoMember(19, IsRequired=true, Name="specialText2", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string specialText2
        {
            get
            {
                return this._specialText2;
            }
            set
            {
                this._specialText2 = value;
            }
        }

        [global::ProtoBuf.ProtoMember(20, IsRequired=true, Name="condition2", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string condition2
        {
            get
            {
                return this._condition2;
            }
            set
            {
                this._condition2 = value;
            }
        }
    }
}
