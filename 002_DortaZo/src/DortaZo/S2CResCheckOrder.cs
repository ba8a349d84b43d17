/*
 * Protobuf-net message with three required fields (orderid, state and paytype) and two optional
 * nested messages: gews of type S2CMallGemsBuy and monthcard of type S2CMonthlyPackageBuy. Both
 * nested messages are null by default.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"S2CResCheckOrder")]
	public class S2CResCheckOrder : IExtensible
	{
		private string _orderid;
		[ProtoMember(1, IsRequired = true, Name = @"orderid", DataFormat = DataFormat.Default)]
		public string orderid
		{
			get { return _orderid; }
			set { _orderid = value; }
		}
		private int _state;
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _paytype;
		[ProtoMember(3, IsRequired = true, Name = @"paytype", DataFormat = DataFormat.TwosComplement)]
		public int paytype
		{
			get { return _paytype; }
			set { _paytype = value; }
		}
		/// <summary>
		/// Null, with DefaultValue(null) and not required: protobuf-net writes field 4 only when an
		/// object is assigned, and a reader leaves it null when the field is absent, so callers
		/// must check it before use.
		/// </summary>
		private S2CMallGemsBuy _gews = null;
		[ProtoMember(4, IsRequired = false, Name = @"gews", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public S2CMallGemsBuy gews
		{
			get { return _gews; }
			set { _gews = value; }
		}
		/// <summary>
		/// The same rule as gews applies here, for field 5.
		/// </summary>
		private S2CMonthlyPackageBuy _monthcard = null;
		[ProtoMember(5, IsRequired = false, Name = @"monthcard", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public S2CMonthlyPackageBuy monthcard
		{
			get { return _monthcard; }
			set { _monthcard = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
