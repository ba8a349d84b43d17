/*
 * Tracks one member's card request inside guild content, keyed by index and type in fields 1 and 2
 * like the other guild entries. It carries the requester, two card ids, donation and receipt
 * counters, a limit count and a time, all as eleven required fields.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A member's card request and how far it is filled.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildReqCard")]
	public class GuildReqCard : IExtensible
	{
		private int _index;
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private GuildContentType _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public GuildContentType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _pId;
		[ProtoMember(3, IsRequired = true, Name = @"pId", DataFormat = DataFormat.TwosComplement)]
		public int pId
		{
			get { return _pId; }
			set { _pId = value; }
		}
		private string _name;
		[ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// cardId and cardTId form the same pair of ints that MallCardShow carries, so both must be
		/// copied together when moving a card between the two.
		/// </summary>
		private int _cardId;
		[ProtoMember(5, IsRequired = true, Name = @"cardId", DataFormat = DataFormat.TwosComplement)]
		public int cardId
		{
			get { return _cardId; }
			set { _cardId = value; }
		}
		private int _cardTId;
		[ProtoMember(6, IsRequired = true, Name = @"cardTId", DataFormat = DataFormat.TwosComplement)]
		public int cardTId
		{
			get { return _cardTId; }
			set { _cardTId = value; }
		}
		/// <summary>
		/// donateNum is a separate counter from obtainNum, and nothing in this class keeps them in
		/// step.
		/// </summary>
		private int _donateNum;
		[ProtoMember(7, IsRequired = true, Name = @"donateNum", DataFormat = DataFormat.TwosComplement)]
		public int donateNum
		{
			get { return _donateNum; }
			set { _donateNum = value; }
		}
		/// <summary>
		/// obtainNum and obtainMax are plain ints, and no check here ties them to each other. A
		/// display such as 3 of 8 shows them exactly as they were sent.
		/// </summary>
		private int _obtainNum;
		[ProtoMember(8, IsRequired = true, Name = @"obtainNum", DataFormat = DataFormat.TwosComplement)]
		public int obtainNum
		{
			get { return _obtainNum; }
			set { _obtainNum = value; }
		}
		private int _obtainMax;
		[ProtoMember(9, IsRequired = true, Name = @"obtainMax", DataFormat = DataFormat.TwosComplement)]
		public int obtainMax
		{
			get { return _obtainMax; }
			set { _obtainMax = value; }
		}
		private int _limitCount;
		[ProtoMember(10, IsRequired = true, Name = @"limitCount", DataFormat = DataFormat.TwosComplement)]
		public int limitCount
		{
			get { return _limitCount; }
			set { _limitCount = value; }
		}
		private int _time;
		[ProtoMember(11, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Unknown fields read from the wire are kept in extensionObject, created on first need
		/// when createIfMissing is true, and written out again on serialize.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
