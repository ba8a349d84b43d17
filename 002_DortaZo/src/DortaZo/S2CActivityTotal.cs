/*
 * Wraps the repeated ActivityTotal entries under tag 1. The getter-only list is never null, an
 * empty one writes nothing, and protobuf-net appends to it when reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The activity tabs.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CActivityTotal")]
	public class S2CActivityTotal : IExtensible
	{
		private readonly List<ActivityTotal> _total = new List<ActivityTotal>();
		[ProtoMember(1, Name = @"total", DataFormat = DataFormat.Default)]
		public List<ActivityTotal> total
		{
			get { return _total; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
