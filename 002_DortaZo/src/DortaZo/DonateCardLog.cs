/*
 * Protobuf-net record of one donation with eight required members: the donor's pId and name,
 * targetName, cardTId, the amounts donateNum, obtainNum and obtainMax, and time; the strings go
 * length-delimited and the ints as varints.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One guild card donation; time is seconds since 1970.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"DonateCardLog")]
	public class DonateCardLog : IExtensible
	{
		private int _pId;
		[ProtoMember(1, IsRequired = true, Name = @"pId", DataFormat = DataFormat.TwosComplement)]
		public int pId
		{
			get { return _pId; }
			set { _pId = value; }
		}
		private string _name;
		/// <summary>
		/// name and targetName are both UTF-8 strings; a name of n bytes, with n under 128, costs n
		/// + 2 bytes on the wire: key, length, then text.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _targetName;
		[ProtoMember(3, IsRequired = true, Name = @"targetName", DataFormat = DataFormat.Default)]
		public string targetName
		{
			get { return _targetName; }
			set { _targetName = value; }
		}
		private int _cardTId;
		[ProtoMember(4, IsRequired = true, Name = @"cardTId", DataFormat = DataFormat.TwosComplement)]
		public int cardTId
		{
			get { return _cardTId; }
			set { _cardTId = value; }
		}
		private int _donateNum;
		/// <summary>
		/// donateNum, obtainNum and obtainMax are separate ints with no relation enforced here;
		/// nothing checks obtainNum against obtainMax.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"donateNum", DataFormat = DataFormat.TwosComplement)]
		public int donateNum
		{
			get { return _donateNum; }
			set { _donateNum = value; }
		}
		private int _obtainNum;
		[ProtoMember(6, IsRequired = true, Name = @"obtainNum", DataFormat = DataFormat.TwosComplement)]
		public int obtainNum
		{
			get { return _obtainNum; }
			set { _obtainNum = value; }
		}
		private int _obtainMax;
		[ProtoMember(7, IsRequired = true, Name = @"obtainMax", DataFormat = DataFormat.TwosComplement)]
		public int obtainMax
		{
			get { return _obtainMax; }
			set { _obtainMax = value; }
		}
		private int _time;
		/// <summary>
		/// time is a signed 32-bit int; any value at or above 2^28 takes five varint bytes after
		/// key 0x40, that is (8 &lt;&lt; 3) | 0.
		/// </summary>
		[ProtoMember(8, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
