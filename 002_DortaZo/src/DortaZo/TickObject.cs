/*
 * Pairs a required tickType, encoded with TwosComplement, with a required num count under tags 1
 * and 2. S2CTickInfo holds these in its tickObjects list, and nothing here stops two entries from
 * sharing a tickType.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The count of one kind asked for by C2STickInfo.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"TickObject")]
	public class TickObject : IExtensible
	{
		private TickType _tickType;
		[ProtoMember(1, IsRequired = true, Name = @"tickType", DataFormat = DataFormat.TwosComplement)]
		public TickType tickType
		{
			get { return _tickType; }
			set { _tickType = value; }
		}
		private int _num;
		[ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
