/*
 * Carries two repeated nested messages: freeChest under tag 1 and changeItem under tag 2. Both
 * lists are allocated up front and have no setter, so deserializing appends into them. If a
 * message is read into an object that already holds entries, the earlier entries stay.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Contents of the free chest and the free chests after it.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2COpenFreeChest")]
	public class S2COpenFreeChest : IExtensible
	{
		private readonly List<BattleChest> _freeChest = new List<BattleChest>();
		[ProtoMember(1, Name = @"freeChest", DataFormat = DataFormat.Default)]
		public List<BattleChest> freeChest
		{
			get { return _freeChest; }
		}
		/// <summary>
		/// An empty changeItem list writes no bytes and reads back as an empty list.
		/// </summary>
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
