/*
 * Protobuf-net message that nests a BattleChest as a length-delimited sub-message in field 1 and
 * carries trophyNum as a required varint in field 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The crown chest and the crowns gathered for it.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"CrownChest")]
	public class CrownChest : IExtensible
	{
		private BattleChest _chest;
		/// <summary>
		/// The nested chest is written as key 0x0A, its byte length, then its own encoded fields.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"chest", DataFormat = DataFormat.Default)]
		public BattleChest chest
		{
			get { return _chest; }
			set { _chest = value; }
		}
		private int _trophyNum;
		[ProtoMember(2, IsRequired = true, Name = @"trophyNum", DataFormat = DataFormat.TwosComplement)]
		public int trophyNum
		{
			get { return _trophyNum; }
			set { _trophyNum = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
