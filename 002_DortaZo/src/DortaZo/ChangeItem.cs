/*
 * Protobuf-net message describing one entry by a CHANGETYPE enum, an int id and an int num, all
 * required. It is the element type of the item lists in S2CMallCardBuyMonthly and
 * S2CMonthlyPackageBuy.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"ChangeItem")]
	public class ChangeItem : IExtensible
	{
		private CHANGETYPE _type;
		/// <summary>
		/// The enum is written as its underlying integer in varint form.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public CHANGETYPE type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _id;
		[ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _num;
		[ProtoMember(3, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
