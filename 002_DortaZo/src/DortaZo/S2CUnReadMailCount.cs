/*
 * Carries the required count as a signed varint under tag 1. A count of 0 is still sent, and any
 * count below 128 fits the whole message in two bytes.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Number of unread mails.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CUnReadMailCount")]
	public class S2CUnReadMailCount : IExtensible
	{
		private int _count;
		[ProtoMember(1, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
