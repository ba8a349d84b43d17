/*
 * Protobuf-net contract for one chest slot with three required fields, each written even when it
 * holds zero or false.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A chest slot: the chest item id (0 for empty), the time it opens and its new mark.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"BattleChest")]
	public class BattleChest : IExtensible
	{
		private int _chestId;
		[ProtoMember(1, IsRequired = true, Name = @"chestId", DataFormat = DataFormat.TwosComplement)]
		public int chestId
		{
			get { return _chestId; }
			set { _chestId = value; }
		}
		private long _openTime;
		/// <summary>
		/// openTime is a 64-bit integer, so the matching field on the other side must also be
		/// 64-bit to carry large values.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"openTime", DataFormat = DataFormat.TwosComplement)]
		public long openTime
		{
			get { return _openTime; }
			set { _openTime = value; }
		}
		private bool _newCheck;
		[ProtoMember(3, IsRequired = true, Name = @"newCheck", DataFormat = DataFormat.Default)]
		public bool newCheck
		{
			get { return _newCheck; }
			set { _newCheck = value; }
		}
		/// <summary>
		/// Keeps undeclared wire fields across a read and a write.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
