/*
 * Wraps a repeated TickObject list under tag 1. Each entry pairs a tickType with a count, and an
 * empty reply leaves the list empty rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Counts asked for by C2STickInfo.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CTickInfo")]
	public class S2CTickInfo : IExtensible
	{
		private readonly List<TickObject> _tickObjects = new List<TickObject>();
		[ProtoMember(1, Name = @"tickObjects", DataFormat = DataFormat.Default)]
		public List<TickObject> tickObjects
		{
			get { return _tickObjects; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
