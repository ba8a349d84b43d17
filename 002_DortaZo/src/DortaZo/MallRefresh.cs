/*
 * Three required ints describing the card-shop refresh: num, cost and remainFreeNum. Each is
 * written even when 0, and no value is derived from another in this class.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// State of the paid card-shop refresh.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"MallRefresh")]
	public class MallRefresh : IExtensible
	{
		private int _num;
		[ProtoMember(1, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private int _cost;
		[ProtoMember(2, IsRequired = true, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		/// <summary>
		/// remainFreeNum is sent separately from cost, so a reader sees both values at once.
		/// </summary>
		private int _remainFreeNum;
		[ProtoMember(3, IsRequired = true, Name = @"remainFreeNum", DataFormat = DataFormat.TwosComplement)]
		public int remainFreeNum
		{
			get { return _remainFreeNum; }
			set { _remainFreeNum = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
