/*
 * Wraps the repeated PlayerIconInfo entries under tag 1. The getter-only list is never null, an
 * empty one writes nothing, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The unlocked head portraits.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2COPENICONLIST")]
	public class S2COPENICONLIST : IExtensible
	{
		private readonly List<PlayerIconInfo> _iconInfos = new List<PlayerIconInfo>();
		[ProtoMember(1, Name = @"iconInfos", DataFormat = DataFormat.Default)]
		public List<PlayerIconInfo> iconInfos
		{
			get { return _iconInfos; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
