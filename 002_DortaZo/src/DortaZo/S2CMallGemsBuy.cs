/*
 * Pairs a required int gewsId under tag 1 with a repeated ChangeItem list under tag 2 and a
 * required bool isFirst under tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to a gem purchase; isFirst marks a first purchase, which grants double.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallGemsBuy")]
	public class S2CMallGemsBuy : IExtensible
	{
		private int _gewsId;
		[ProtoMember(1, IsRequired = true, Name = @"gewsId", DataFormat = DataFormat.TwosComplement)]
		public int gewsId
		{
			get { return _gewsId; }
			set { _gewsId = value; }
		}
		private readonly List<ChangeItem> _changeItem = new List<ChangeItem>();
		/// <summary>
		/// The getter-only list is appended to on reading and writes nothing when empty.
		/// </summary>
		[ProtoMember(2, Name = @"changeItem", DataFormat = DataFormat.Default)]
		public List<ChangeItem> changeItem
		{
			get { return _changeItem; }
		}
		private bool _isFirst;
		/// <summary>
		/// isFirst is written even when false, as 0x18 0x00; true gives 0x18 0x01.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"isFirst", DataFormat = DataFormat.Default)]
		public bool isFirst
		{
			get { return _isFirst; }
			set { _isFirst = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
