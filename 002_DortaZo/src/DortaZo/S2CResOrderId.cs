/*
 * Protobuf-net message with four required fields: the ints payid, result and money, and the string
 * orderid at field 3.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"S2CResOrderId")]
	public class S2CResOrderId : IExtensible
	{
		private int _payid;
		[ProtoMember(1, IsRequired = true, Name = @"payid", DataFormat = DataFormat.TwosComplement)]
		public int payid
		{
			get { return _payid; }
			set { _payid = value; }
		}
		/// <summary>
		/// result is stored as given; no values for it are defined here.
		/// </summary>
		private int _result;
		[ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private string _orderid;
		[ProtoMember(3, IsRequired = true, Name = @"orderid", DataFormat = DataFormat.Default)]
		public string orderid
		{
			get { return _orderid; }
			set { _orderid = value; }
		}
		/// <summary>
		/// money is a 32-bit int, so values above 2,147,483,647 cannot be held. As a varint, 100
		/// fits in one byte and 1000 in two.
		/// </summary>
		private int _money;
		[ProtoMember(4, IsRequired = true, Name = @"money", DataFormat = DataFormat.TwosComplement)]
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
