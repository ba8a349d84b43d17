/*
 * Reports the chest slots in three repeated lists, battleChest, freeChest and CrownChest, followed
 * by two required scalars under tags 4 and 5. The lists are getter-only and preallocated, so a
 * reply with no chests of one kind leaves that list empty. The scalars are always written, so a
 * false flag or a zero count is explicit rather than implied.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Every chest slot and the open-now counters.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CSelAllChest")]
	public class S2CSelAllChest : IExtensible
	{
		private readonly List<BattleChest> _battleChest = new List<BattleChest>();
		[ProtoMember(1, Name = @"battleChest", DataFormat = DataFormat.Default)]
		public List<BattleChest> battleChest
		{
			get { return _battleChest; }
		}
		private readonly List<BattleChest> _freeChest = new List<BattleChest>();
		[ProtoMember(2, Name = @"freeChest", DataFormat = DataFormat.Default)]
		public List<BattleChest> freeChest
		{
			get { return _freeChest; }
		}
		private readonly List<CrownChest> _CrownChest = new List<CrownChest>();
		[ProtoMember(3, Name = @"CrownChest", DataFormat = DataFormat.Default)]
		public List<CrownChest> CrownChest
		{
			get { return _CrownChest; }
		}
		/// <summary>
		/// battleChest_openCurr is a required signed varint. Its value is carried as it is, with no
		/// bound checked in this class.
		/// </summary>
		private int _battleChest_openCurr;
		[ProtoMember(4, IsRequired = true, Name = @"battleChest_openCurr", DataFormat = DataFormat.TwosComplement)]
		public int battleChest_openCurr
		{
			get { return _battleChest_openCurr; }
			set { _battleChest_openCurr = value; }
		}
		/// <summary>
		/// The bool is encoded as a varint 0 or 1 under tag 5, and it is written even when false
		/// because it is required.
		/// </summary>
		private bool _battleChest_openFlag;
		[ProtoMember(5, IsRequired = true, Name = @"battleChest_openFlag", DataFormat = DataFormat.Default)]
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
