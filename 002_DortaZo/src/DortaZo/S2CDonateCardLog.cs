/*
 * Wraps the repeated DonateCardLog entries under tag 1. The getter-only list is never null, an
 * empty one writes nothing, and protobuf-net appends to it when reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The guild card donation log.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CDonateCardLog")]
	public class S2CDonateCardLog : IExtensible
	{
		private readonly List<DonateCardLog> _log = new List<DonateCardLog>();
		[ProtoMember(1, Name = @"log", DataFormat = DataFormat.Default)]
		public List<DonateCardLog> log
		{
			get { return _log; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
