/*
 * Combines a required chestId, the granted itemList and a questInfos list in one message under
 * tags 1 to 3. Both lists are preallocated and getter-only, so the deserializer appends into them,
 * and either may come back empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to a quest claim; a chestId above 0 shows the rewards as an opened chest.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CQuestReward")]
	public class S2CQuestReward : IExtensible
	{
		private int _chestId;
		[ProtoMember(1, IsRequired = true, Name = @"chestId", DataFormat = DataFormat.TwosComplement)]
		public int chestId
		{
			get { return _chestId; }
			set { _chestId = value; }
		}
		private readonly List<ChangeItem> _itemList = new List<ChangeItem>();
		[ProtoMember(2, Name = @"itemList", DataFormat = DataFormat.Default)]
		public List<ChangeItem> itemList
		{
			get { return _itemList; }
		}
		/// <summary>
		/// questInfos uses the same QuestInfos type as S2CQuestList and S2CRefreshQuest, so code
		/// that reads that type can read this list too.
		/// </summary>
		private readonly List<QuestInfos> _questInfos = new List<QuestInfos>();
		[ProtoMember(3, Name = @"questInfos", DataFormat = DataFormat.Default)]
		public List<QuestInfos> questInfos
		{
			get { return _questInfos; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
