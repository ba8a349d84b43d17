/*
 * Wraps the repeated LastRacePlayerRankInfo entries under tag 1. The getter-only list is never
 * null, stays empty when the message has none, and protobuf-net appends to it on reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Last season's player ranking.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CLastPlayerRanking")]
	public class S2CLastPlayerRanking : IExtensible
	{
		private readonly List<LastRacePlayerRankInfo> _lastRacePlayerRankInfo = new List<LastRacePlayerRankInfo>();
		[ProtoMember(1, Name = @"lastRacePlayerRankInfo", DataFormat = DataFormat.Default)]
		public List<LastRacePlayerRankInfo> lastRacePlayerRankInfo
		{
			get { return _lastRacePlayerRankInfo; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
