/*
 * Carries a single required bool flag under tag 1. True encodes as 0x08 0x01, and false is still
 * sent as 0x08 0x00.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Whether an unseen head portrait exists.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CISNEWICON")]
	public class S2CISNEWICON : IExtensible
	{
		private bool _flag;
		[ProtoMember(1, IsRequired = true, Name = @"flag", DataFormat = DataFormat.Default)]
		public bool flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
