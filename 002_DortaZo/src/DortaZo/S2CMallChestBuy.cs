/*
 * Wraps the repeated ChangeItem entries under tag 1. The list is never null, an empty one writes
 * nothing, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Contents of a bought chest and its cost.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallChestBuy")]
	public class S2CMallChestBuy : IExtensible
	{
		private readonly List<ChangeItem> _changeItem = new List<ChangeItem>();
		[ProtoMember(1, Name = @"changeItem", DataFormat = DataFormat.Default)]
		public List<ChangeItem> changeItem
		{
			get { return _changeItem; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
