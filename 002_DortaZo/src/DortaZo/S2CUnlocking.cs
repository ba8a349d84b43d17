/*
 * Protobuf-net message whose only field is a repeated list of Unlocking entries. The list is
 * created with the object, so it is empty, not null, when no entries arrive.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	[Serializable]
	[ProtoContract(Name = @"S2CUnlocking")]
	public class S2CUnlocking : IExtensible
	{
		private readonly List<Unlocking> _unlocking = new List<Unlocking>();
		[ProtoMember(1, Name = @"unlocking", DataFormat = DataFormat.Default)]
		public List<Unlocking> unlocking
		{
			get { return _unlocking; }
		}
		
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
