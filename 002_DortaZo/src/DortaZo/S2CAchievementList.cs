/*
 * Wraps the achievement entries as a single repeated QuestInfos field under tag 1. The getter-only
 * list is never null, stays empty when no entries arrive, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The player's achievements.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CAchievementList")]
	public class S2CAchievementList : IExtensible
	{
		private readonly List<QuestInfos> _achInfos = new List<QuestInfos>();
		[ProtoMember(1, Name = @"achInfos", DataFormat = DataFormat.Default)]
		public List<QuestInfos> achInfos
		{
			get { return _achInfos; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
