/*
 * Carries, as a protobuf-net message, the slot index pos under tag 1 and the BattleChest now in
 * that slot under tag 2. Both members are marked required, so pos is written even when it is 0,
 * and the chest travels as a nested length-prefixed message.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The battle chest whose unlocking started, in slot pos.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2COpenBattleChestUnlock")]
	public class S2COpenBattleChestUnlock : IExtensible
	{
		private int _pos;
		[ProtoMember(1, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private BattleChest _battleChest;
		[ProtoMember(2, IsRequired = true, Name = @"battleChest", DataFormat = DataFormat.Default)]
		public BattleChest battleChest
		{
			get { return _battleChest; }
			set { _battleChest = value; }
		}
		/// <summary>
		/// extensionObject stays null until protobuf-net meets a tag this class does not declare,
		/// or a caller asks with createIfMissing true. It is then created once and reused.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
