/*
 * Wraps a single repeated PVEDataDetail field under tag 1. A list with no entries serializes to
 * zero bytes, and reading that back leaves the preallocated list empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The PVE mail list.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CPveDataList")]
	public class S2CPveDataList : IExtensible
	{
		private readonly List<PVEDataDetail> _pveDataDetail = new List<PVEDataDetail>();
		[ProtoMember(1, Name = @"pveDataDetail", DataFormat = DataFormat.Default)]
		public List<PVEDataDetail> pveDataDetail
		{
			get { return _pveDataDetail; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
