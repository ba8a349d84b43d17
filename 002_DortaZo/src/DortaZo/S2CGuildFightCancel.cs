/*
 * Carries a single required int index under tag 1; an index of 0 is still written, as 0x08 0x00.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// A friendly battle request was withdrawn.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CGuildFightCancel")]
	public class S2CGuildFightCancel : IExtensible
	{
		private int _index;
		[ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
