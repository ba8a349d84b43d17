/*
 * Describes one mail as a protobuf-net message. Fields 1 to 15 are required: sender, texts, push
 * time, priority, three state flags, family details, a user icon and a mail_url string. Field 16
 * is a repeated list of ChangeItem rewards. PVEDataDetail carries a similar set but numbers title,
 * context, pushPerson, pushTime and the read flags differently, so the two are not interchangeable
 * on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One mail with its rewards.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"MailInfo")]
	public class MailInfo : IExtensible
	{
		private int _mailId;
		[ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		/// <summary>
		/// mailType is written as the enum's underlying integer, so renumbering MailType changes
		/// how stored mails decode.
		/// </summary>
		private MailType _mailType;
		[ProtoMember(2, IsRequired = true, Name = @"mailType", DataFormat = DataFormat.TwosComplement)]
		public MailType mailType
		{
			get { return _mailType; }
			set { _mailType = value; }
		}
		private string _title;
		[ProtoMember(3, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _context;
		[ProtoMember(4, IsRequired = true, Name = @"context", DataFormat = DataFormat.Default)]
		public string context
		{
			get { return _context; }
			set { _context = value; }
		}
		private string _pushPerson;
		[ProtoMember(5, IsRequired = true, Name = @"pushPerson", DataFormat = DataFormat.Default)]
		public string pushPerson
		{
			get { return _pushPerson; }
			set { _pushPerson = value; }
		}
		/// <summary>
		/// pushTime is a long, unlike the int time fields in the guild messages, so it can hold
		/// values beyond int range. As a TwosComplement varint it takes up to ten bytes.
		/// </summary>
		private long _pushTime;
		[ProtoMember(6, IsRequired = true, Name = @"pushTime", DataFormat = DataFormat.TwosComplement)]
		public long pushTime
		{
			get { return _pushTime; }
			set { _pushTime = value; }
		}
		/// <summary>
		/// priority is sent as is, and nothing in this class orders mails by it.
		/// </summary>
		private int _priority;
		[ProtoMember(7, IsRequired = true, Name = @"priority", DataFormat = DataFormat.TwosComplement)]
		public int priority
		{
			get { return _priority; }
			set { _priority = value; }
		}
		/// <summary>
		/// isRead, isReceived and isGetReward are independent bools. Any combination, such as
		/// isGetReward true with isReceived false, can be stored and sent.
		/// </summary>
		private bool _isRead;
		[ProtoMember(8, IsRequired = true, Name = @"isRead", DataFormat = DataFormat.Default)]
		public bool isRead
		{
			get { return _isRead; }
			set { _isRead = value; }
		}
		private bool _isReceived;
		[ProtoMember(9, IsRequired = true, Name = @"isReceived", DataFormat = DataFormat.Default)]
		public bool isReceived
		{
			get { return _isReceived; }
			set { _isReceived = value; }
		}
		private bool _isGetReward;
		[ProtoMember(10, IsRequired = true, Name = @"isGetReward", DataFormat = DataFormat.Default)]
		public bool isGetReward
		{
			get { return _isGetReward; }
			set { _isGetReward = value; }
		}
		/// <summary>
		/// familyId, familyName and familyIcon travel as three separate required fields, and
		/// nothing here checks that they describe the same family.
		/// </summary>
		private int _familyId;
		[ProtoMember(11, IsRequired = true, Name = @"familyId", DataFormat = DataFormat.TwosComplement)]
		public int familyId
		{
			get { return _familyId; }
			set { _familyId = value; }
		}
		private string _familyName;
		[ProtoMember(12, IsRequired = true, Name = @"familyName", DataFormat = DataFormat.Default)]
		public string familyName
		{
			get { return _familyName; }
			set { _familyName = value; }
		}
		private int _familyIcon;
		[ProtoMember(13, IsRequired = true, Name = @"familyIcon", DataFormat = DataFormat.TwosComplement)]
		public int familyIcon
		{
			get { return _familyIcon; }
			set { _familyIcon = value; }
		}
		private int _userIcon;
		[ProtoMember(14, IsRequired = true, Name = @"userIcon", DataFormat = DataFormat.TwosComplement)]
		public int userIcon
		{
			get { return _userIcon; }
			set { _userIcon = value; }
		}
		/// <summary>
		/// mail_url is stored and sent as given, and nothing here checks its format.
		/// </summary>
		private string _mail_url;
		[ProtoMember(15, IsRequired = true, Name = @"mail_url", DataFormat = DataFormat.Default)]
		public string mail_url
		{
			get { return _mail_url; }
			set { _mail_url = value; }
		}
		/// <summary>
		/// The reward list is created with the object and has no setter, so it is never null. A
		/// mail without rewards arrives with an empty list, while deserializing adds each reward in
		/// wire order.
		/// </summary>
		private readonly List<ChangeItem> _mailReward = new List<ChangeItem>();
		/// <summary>
		/// Repeated and not required: an empty list writes nothing, and each ChangeItem goes out as
		/// its own length-prefixed entry under field 16.
		/// </summary>
		[ProtoMember(16, Name = @"mailReward", DataFormat = DataFormat.Default)]
		public List<ChangeItem> mailReward
		{
			get { return _mailReward; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Fields the reader does not know are kept in extensionObject, created when
		/// createIfMissing is true, and written back on serialize.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
