/*
 * Holds two repeated lists under tags 1 and 2, BattleChest entries and ChangeItem entries,
 * followed by a required int and a required bool under tags 3 and 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to opening a battle chest: the slots after it, the contents and the open-now counters.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2COpenBattleChest")]
	public class S2COpenBattleChest : IExtensible
	{
		/// <summary>
		/// Both lists are getter-only and filled by appending, so decoding into a reused instance
		/// keeps the old entries alongside the new ones.
		/// </summary>
		private readonly List<BattleChest> _battleChest = new List<BattleChest>();
		[ProtoMember(1, Name = @"battleChest", DataFormat = DataFormat.Default)]
		public List<BattleChest> battleChest
		{
			get { return _battleChest; }
		}
		private readonly List<ChangeItem> _changeItem = new List<ChangeItem>();
		[ProtoMember(2, Name = @"changeItem", DataFormat = DataFormat.Default)]
		public List<ChangeItem> changeItem
		{
			get { return _changeItem; }
		}
		private int _battleChest_openCurr;
		/// <summary>
		/// battleChest_openCurr is written even when it is 0. For example, a value of 2 encodes as
		/// 0x18 0x02.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"battleChest_openCurr", DataFormat = DataFormat.TwosComplement)]
		public int battleChest_openCurr
		{
			get { return _battleChest_openCurr; }
			set { _battleChest_openCurr = value; }
		}
		private bool _battleChest_openFlag;
		/// <summary>
		/// battleChest_openFlag is still sent when false, as 0x20 0x00.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"battleChest_openFlag", DataFormat = DataFormat.Default)]
		public bool battleChest_openFlag
		{
			get { return _battleChest_openFlag; }
			set { _battleChest_openFlag = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
