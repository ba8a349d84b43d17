/*
 * Wraps the repeated MallChestShow entries under tag 1. The list is never null, an empty one
 * writes nothing, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The chest shop.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMallChestRefresh")]
	public class S2CMallChestRefresh : IExtensible
	{
		private readonly List<MallChestShow> _mallChest = new List<MallChestShow>();
		[ProtoMember(1, Name = @"mallChest", DataFormat = DataFormat.Default)]
		public List<MallChestShow> mallChest
		{
			get { return _mallChest; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
