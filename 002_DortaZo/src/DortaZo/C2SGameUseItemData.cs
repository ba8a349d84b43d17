/*
 * Protobuf-net message of four required ints with field numbers 1 to 4. Each is written as a plain
 * varint whatever its value, including 0.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"C2SGameUseItemData")]
	public class C2SGameUseItemData : IExtensible
	{
		private int _itemid;
		/// <summary>
		/// TwosComplement is the plain varint form: 5 takes one byte, but -1 is sign-extended to 64
		/// bits and takes ten, so negative posx or posy values cost more on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"itemid", DataFormat = DataFormat.TwosComplement)]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private int _posx;
		[ProtoMember(2, IsRequired = true, Name = @"posx", DataFormat = DataFormat.TwosComplement)]
		public int posx
		{
			get { return _posx; }
			set { _posx = value; }
		}
		private int _posy;
		[ProtoMember(3, IsRequired = true, Name = @"posy", DataFormat = DataFormat.TwosComplement)]
		public int posy
		{
			get { return _posy; }
			set { _posy = value; }
		}
		private int _cliidx;
		[ProtoMember(4, IsRequired = true, Name = @"cliidx", DataFormat = DataFormat.TwosComplement)]
		public int cliidx
		{
			get { return _cliidx; }
			set { _cliidx = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
