/*
 * Mirrors S2CQuestList field for field: questInfos as repeated tag 1 and refreshNum as required
 * tag 2. Changing a tag or a type in only one of the two classes ends that shared layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The quests after a refresh; same layout as S2CQuestList.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CRefreshQuest")]
	public class S2CRefreshQuest : IExtensible
	{
		private readonly List<QuestInfos> _questInfos = new List<QuestInfos>();
		[ProtoMember(1, Name = @"questInfos", DataFormat = DataFormat.Default)]
		public List<QuestInfos> questInfos
		{
			get { return _questInfos; }
		}
		private int _refreshNum;
		[ProtoMember(2, IsRequired = true, Name = @"refreshNum", DataFormat = DataFormat.TwosComplement)]
		public int refreshNum
		{
			get { return _refreshNum; }
			set { _refreshNum = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
