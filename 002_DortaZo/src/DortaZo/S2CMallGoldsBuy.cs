/*
 * Pairs a required int goldsId under tag 1 with a repeated ChangeItem list under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to a gold purchase.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallGoldsBuy")]
	public class S2CMallGoldsBuy : IExtensible
	{
		private int _goldsId;
		/// <summary>
		/// goldsId is sent even when it is 0. For example, id 12 encodes as 0x08 0x0C.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"goldsId", DataFormat = DataFormat.TwosComplement)]
		public int goldsId
		{
			get { return _goldsId; }
			set { _goldsId = value; }
		}
		private readonly List<ChangeItem> _changeItem = new List<ChangeItem>();
		[ProtoMember(2, Name = @"changeItem", DataFormat = DataFormat.Default)]
		public List<ChangeItem> changeItem
		{
			get { return _changeItem; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
