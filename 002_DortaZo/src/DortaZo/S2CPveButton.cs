/*
 * Holds a mailId and the ChangeItem list granted for it. mailId is required and always written.
 * changeItemList is optional: when empty it adds no bytes, and the receiver sees an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to a PVE mail answer, with the rewards taken.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CPveButton")]
	public class S2CPveButton : IExtensible
	{
		private int _mailId;
		[ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
		public int mailId
		{
			get { return _mailId; }
			set { _mailId = value; }
		}
		private readonly List<ChangeItem> _changeItemList = new List<ChangeItem>();
		[ProtoMember(2, Name = @"changeItemList", DataFormat = DataFormat.Default)]
		public List<ChangeItem> changeItemList
		{
			get { return _changeItemList; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
