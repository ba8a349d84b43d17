/*
 * Protobuf-net message of eleven required ints at fields 1 to 11, each written as a varint even
 * when it is 0. The class only stores values: nothing ties hp to maxhp or shield to maxshield, and
 * any int is kept as received.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"GameTowerData")]
	public class GameTowerData : IExtensible
	{
		/// <summary>
		/// The tags for fields 1 to 11 each fit in one byte, since only field numbers above 15 need
		/// two.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tbid;
		[ProtoMember(2, IsRequired = true, Name = @"tbid", DataFormat = DataFormat.TwosComplement)]
		public int tbid
		{
			get { return _tbid; }
			set { _tbid = value; }
		}
		private int _side;
		[ProtoMember(3, IsRequired = true, Name = @"side", DataFormat = DataFormat.TwosComplement)]
		public int side
		{
			get { return _side; }
			set { _side = value; }
		}
		/// <summary>
		/// x and y are whole ints. A negative coordinate such as -3 is sign-extended and takes ten
		/// bytes, while 3 takes one.
		/// </summary>
		private int _x;
		[ProtoMember(4, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
		[ProtoMember(5, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		private int _maxhp;
		[ProtoMember(6, IsRequired = true, Name = @"maxhp", DataFormat = DataFormat.TwosComplement)]
		public int maxhp
		{
			get { return _maxhp; }
			set { _maxhp = value; }
		}
		private int _maxshield;
		[ProtoMember(7, IsRequired = true, Name = @"maxshield", DataFormat = DataFormat.TwosComplement)]
		public int maxshield
		{
			get { return _maxshield; }
			set { _maxshield = value; }
		}
		private int _hp;
		[ProtoMember(8, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private int _shield;
		[ProtoMember(9, IsRequired = true, Name = @"shield", DataFormat = DataFormat.TwosComplement)]
		public int shield
		{
			get { return _shield; }
			set { _shield = value; }
		}
		/// <summary>
		/// Stored as a 32-bit int; the class puts no unit or range on it.
		/// </summary>
		private int _borntime;
		[ProtoMember(10, IsRequired = true, Name = @"borntime", DataFormat = DataFormat.TwosComplement)]
		public int borntime
		{
			get { return _borntime; }
			set { _borntime = value; }
		}
		/// <summary>
		/// Kept as a raw int; this class neither tests nor sets any bits in it.
		/// </summary>
		private int _mask;
		[ProtoMember(11, IsRequired = true, Name = @"mask", DataFormat = DataFormat.TwosComplement)]
		public int mask
		{
			get { return _mask; }
			set { _mask = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
