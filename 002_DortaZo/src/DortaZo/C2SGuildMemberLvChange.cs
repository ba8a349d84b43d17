using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Promote, demote or kick the member pId (the message id tells which).
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SGuildMemberLvChange")]
	public class C2SGuildMemberLvChange : IExtensible
	{
		private int _pId;
		[ProtoMember(1, IsRequired = true, Name = @"pId", DataFormat = DataFormat.TwosComplement)]
		public int pId
		{
			get { return _pId; }
			set { _pId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
