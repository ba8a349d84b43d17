/*
 * Protobuf-net message with three required fields (token, state and orderid) and one optional
 * string, tradeid.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"C2SReqCheckOrder")]
	public class C2SReqCheckOrder : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _state;
		[ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private string _orderid;
		[ProtoMember(3, IsRequired = true, Name = @"orderid", DataFormat = DataFormat.Default)]
		public string orderid
		{
			get { return _orderid; }
			set { _orderid = value; }
		}
		/// <summary>
		/// Starts as the empty string, matching the DefaultValue below, so an instance that never
		/// sets tradeid reads back "" rather than null.
		/// </summary>
		private string _tradeid = string.Empty;
		/// <summary>
		/// Not required and defaulted to "": protobuf-net skips writing it while it equals "", and
		/// a reader that finds it absent keeps the initializer.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"tradeid", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string tradeid
		{
			get { return _tradeid; }
			set { _tradeid = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
