/*
 * Wraps a repeated FamilyRankInfo list under tag 1. The list keeps the order of the entries on the
 * wire, and a ranking with no entries reads back as an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The guild ranking.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CViewFamilyRanking")]
	public class S2CViewFamilyRanking : IExtensible
	{
		private readonly List<FamilyRankInfo> _familyRankInfo = new List<FamilyRankInfo>();
		[ProtoMember(1, Name = @"familyRankInfo", DataFormat = DataFormat.Default)]
		public List<FamilyRankInfo> familyRankInfo
		{
			get { return _familyRankInfo; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
