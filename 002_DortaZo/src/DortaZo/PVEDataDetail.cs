/*
 * Describes one PVE mail as a protobuf-net message. Fields 1 to 11 are required: the mail id, type
 * and state, flags, texts and heroId. Fields 12 and 13 are repeated: a list of card ids and a list
 * of ChangeItem rewards. Its mail fields resemble MailInfo but sit under other numbers, for
 * example title is 5 here and 3 there.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One PVE mail: the challenge it offers and its rewards.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PVEDataDetail")]
	public class PVEDataDetail : IExtensible
	{
		private int _pveMailId;
		[ProtoMember(1, IsRequired = true, Name = @"pveMailId", DataFormat = DataFormat.TwosComplement)]
		public int pveMailId
		{
			get { return _pveMailId; }
			set { _pveMailId = value; }
		}
		private MailType _mailType;
		[ProtoMember(2, IsRequired = true, Name = @"mailType", DataFormat = DataFormat.TwosComplement)]
		public MailType mailType
		{
			get { return _mailType; }
			set { _mailType = value; }
		}
		/// <summary>
		/// pveState is written as PveMailState's underlying integer, so renumbering the enum
		/// changes how saved PVE mails decode.
		/// </summary>
		private PveMailState _pveState;
		[ProtoMember(3, IsRequired = true, Name = @"pveState", DataFormat = DataFormat.TwosComplement)]
		public PveMailState pveState
		{
			get { return _pveState; }
			set { _pveState = value; }
		}
		/// <summary>
		/// flag and isReceive are separate bools, each written even when false because they are
		/// required.
		/// </summary>
		private bool _flag;
		[ProtoMember(4, IsRequired = true, Name = @"flag", DataFormat = DataFormat.Default)]
		public bool flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private string _title;
		[ProtoMember(5, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _context;
		[ProtoMember(6, IsRequired = true, Name = @"context", DataFormat = DataFormat.Default)]
		public string context
		{
			get { return _context; }
			set { _context = value; }
		}
		private string _pushPerson;
		[ProtoMember(7, IsRequired = true, Name = @"pushPerson", DataFormat = DataFormat.Default)]
		public string pushPerson
		{
			get { return _pushPerson; }
			set { _pushPerson = value; }
		}
		/// <summary>
		/// pushTime is a long varint, so it has the same range and the same up-to-ten-byte cost as
		/// MailInfo's pushTime.
		/// </summary>
		private long _pushTime;
		[ProtoMember(8, IsRequired = true, Name = @"pushTime", DataFormat = DataFormat.TwosComplement)]
		public long pushTime
		{
			get { return _pushTime; }
			set { _pushTime = value; }
		}
		private bool _isRead;
		[ProtoMember(9, IsRequired = true, Name = @"isRead", DataFormat = DataFormat.Default)]
		public bool isRead
		{
			get { return _isRead; }
			set { _isRead = value; }
		}
		private bool _isReceive;
		[ProtoMember(10, IsRequired = true, Name = @"isReceive", DataFormat = DataFormat.Default)]
		public bool isReceive
		{
			get { return _isReceive; }
			set { _isReceive = value; }
		}
		private int _heroId;
		[ProtoMember(11, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// cards is not packed, since IsPacked is not set, so each id gets its own field-12 tag.
		/// For example, [5, 7, 9] takes three tag bytes and three value bytes, six in all. Order
		/// and duplicates are kept, and the list is never null.
		/// </summary>
		private readonly List<int> _cards = new List<int>();
		[ProtoMember(12, Name = @"cards", DataFormat = DataFormat.TwosComplement)]
		public List<int> cards
		{
			get { return _cards; }
		}
		/// <summary>
		/// rewardItems is filled by adding each ChangeItem in wire order, and an empty list writes
		/// nothing, as with MailInfo.mailReward.
		/// </summary>
		private readonly List<ChangeItem> _rewardItems = new List<ChangeItem>();
		[ProtoMember(13, Name = @"rewardItems", DataFormat = DataFormat.Default)]
		public List<ChangeItem> rewardItems
		{
			get { return _rewardItems; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Unknown fields are kept in extensionObject so a read followed by a write does not drop
		/// them.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
