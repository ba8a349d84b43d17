/*
 * Wraps the repeated ItemShow entries under tag 1. The list is never null, an empty one writes
 * nothing, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The gem shop.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallGemRefresh")]
	public class S2CMallGemRefresh : IExtensible
	{
		private readonly List<ItemShow> _mallGems = new List<ItemShow>();
		[ProtoMember(1, Name = @"mallGems", DataFormat = DataFormat.Default)]
		public List<ItemShow> mallGems
		{
			get { return _mallGems; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
