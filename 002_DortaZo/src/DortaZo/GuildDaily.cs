/*
 * Protobuf-net message of six required members: a GuildMemberLv enum followed by five ints,
 * donated, donatedResetTime, reqCardNum, reqCardTime and leavelTime, all varints in fields 1 to 6.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The player's daily guild counters: donations, donation reset, card requests and leave time.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"GuildDaily")]
	public class GuildDaily : IExtensible
	{
		private GuildMemberLv _memberlv;
		/// <summary>
		/// The enum is written as its int value at field 1, key 0x08, so both ends need the same
		/// GuildMemberLv numbering.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"memberlv", DataFormat = DataFormat.TwosComplement)]
		public GuildMemberLv memberlv
		{
			get { return _memberlv; }
			set { _memberlv = value; }
		}
		private int _donated;
		[ProtoMember(2, IsRequired = true, Name = @"donated", DataFormat = DataFormat.TwosComplement)]
		public int donated
		{
			get { return _donated; }
			set { _donated = value; }
		}
		private int _donatedResetTime;
		/// <summary>
		/// donatedResetTime and reqCardTime are plain ints; nothing here ties them to a unit or
		/// checks them against donated or reqCardNum.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"donatedResetTime", DataFormat = DataFormat.TwosComplement)]
		public int donatedResetTime
		{
			get { return _donatedResetTime; }
			set { _donatedResetTime = value; }
		}
		private int _reqCardNum;
		[ProtoMember(4, IsRequired = true, Name = @"reqCardNum", DataFormat = DataFormat.TwosComplement)]
		public int reqCardNum
		{
			get { return _reqCardNum; }
			set { _reqCardNum = value; }
		}
		private int _reqCardTime;
		[ProtoMember(5, IsRequired = true, Name = @"reqCardTime", DataFormat = DataFormat.TwosComplement)]
		public int reqCardTime
		{
			get { return _reqCardTime; }
			set { _reqCardTime = value; }
		}
		private int _leavelTime;
		/// <summary>
		/// Required, so a leavelTime of 0 is still written, as 0x30 0x00, rather than left out.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = @"leavelTime", DataFormat = DataFormat.TwosComplement)]
		public int leavelTime
		{
			get { return _leavelTime; }
			set { _leavelTime = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
