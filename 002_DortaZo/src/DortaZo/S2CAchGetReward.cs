/*
 * Answers an achievement reward claim with four tagged fields: the claimed id, a list of
 * QuestInfos, a list of ChangeItem rewards, and a required int.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to an achievement claim: the claimed id, the goals that replace it and the rewards.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CAchGetReward")]
	public class S2CAchGetReward : IExtensible
	{
		private int _achId;
		[ProtoMember(1, IsRequired = true, Name = @"achId", DataFormat = DataFormat.TwosComplement)]
		public int achId
		{
			get { return _achId; }
			set { _achId = value; }
		}
		/// <summary>
		/// Both lists are getter-only and filled by appending. An empty list puts nothing on the
		/// wire, so a reader sees an empty list, never null.
		/// </summary>
		private readonly List<QuestInfos> _achInfos = new List<QuestInfos>();
		[ProtoMember(2, Name = @"achInfos", DataFormat = DataFormat.Default)]
		public List<QuestInfos> achInfos
		{
			get { return _achInfos; }
		}
		private readonly List<ChangeItem> _achRewards = new List<ChangeItem>();
		[ProtoMember(3, Name = @"achRewards", DataFormat = DataFormat.Default)]
		public List<ChangeItem> achRewards
		{
			get { return _achRewards; }
		}
		private int _showAfterRedeem;
		/// <summary>
		/// showAfterRedeem is a required int, sent even when it is 0; this class gives 0 no special
		/// meaning.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"showAfterRedeem", DataFormat = DataFormat.TwosComplement)]
		public int showAfterRedeem
		{
			get { return _showAfterRedeem; }
			set { _showAfterRedeem = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
