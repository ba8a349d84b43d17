/*
 * Describes the card shop in six tags: a required Timer, two repeated MallCardShow lists, two
 * required bools, and a required MallRefresh. Both lists hold MallCardShow, so only their tag
 * numbers (2 and 3) tell ordinary entries from monthly-card entries on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The card shop: refresh time, cards, monthly-card cards and the paid refresh state.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallCardRefresh")]
	public class S2CMallCardRefresh : IExtensible
	{
		private Timer _time;
		[ProtoMember(1, IsRequired = true, Name = @"time", DataFormat = DataFormat.Default)]
		public Timer time
		{
			get { return _time; }
			set { _time = value; }
		}
		/// <summary>
		/// The getter-only lists are filled by appending. Each entry is length-prefixed, under tag
		/// byte 0x12 for mallCard and 0x1A for mallMonthCard.
		/// </summary>
		private readonly List<MallCardShow> _mallCard = new List<MallCardShow>();
		[ProtoMember(2, Name = @"mallCard", DataFormat = DataFormat.Default)]
		public List<MallCardShow> mallCard
		{
			get { return _mallCard; }
		}
		private readonly List<MallCardShow> _mallMonthCard = new List<MallCardShow>();
		[ProtoMember(3, Name = @"mallMonthCard", DataFormat = DataFormat.Default)]
		public List<MallCardShow> mallMonthCard
		{
			get { return _mallMonthCard; }
		}
		private bool _isBuy;
		/// <summary>
		/// Required bools are written even when false: isBuy as 0x20 0x00 and refreshFlag as 0x30
		/// 0x00.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"isBuy", DataFormat = DataFormat.Default)]
		public bool isBuy
		{
			get { return _isBuy; }
			set { _isBuy = value; }
		}
		private MallRefresh _refreshParam;
		[ProtoMember(5, IsRequired = true, Name = @"refreshParam", DataFormat = DataFormat.Default)]
		public MallRefresh refreshParam
		{
			get { return _refreshParam; }
			set { _refreshParam = value; }
		}
		private bool _refreshFlag;
		[ProtoMember(6, IsRequired = true, Name = @"refreshFlag", DataFormat = DataFormat.Default)]
		public bool refreshFlag
		{
			get { return _refreshFlag; }
			set { _refreshFlag = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
