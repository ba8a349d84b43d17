/*
 * Combines the repeated playerRankInfo list under tag 1 with a required timeRemaining under tag 2.
 * timeRemaining is a signed 32-bit int, so it holds at most 2,147,483,647 seconds. As a varint, a
 * value of 86,400 takes three bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The current player ranking and the seconds left in the season.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CViewPlayerRanking")]
	public class S2CViewPlayerRanking : IExtensible
	{
		private readonly List<PlayerRankInfo> _playerRankInfo = new List<PlayerRankInfo>();
		[ProtoMember(1, Name = @"playerRankInfo", DataFormat = DataFormat.Default)]
		public List<PlayerRankInfo> playerRankInfo
		{
			get { return _playerRankInfo; }
		}
		private int _timeRemaining;
		[ProtoMember(2, IsRequired = true, Name = @"timeRemaining", DataFormat = DataFormat.TwosComplement)]
		public int timeRemaining
		{
			get { return _timeRemaining; }
			set { _timeRemaining = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
