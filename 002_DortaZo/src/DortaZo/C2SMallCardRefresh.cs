using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Asks for the card shop; type 1 is a timed refresh, 2 a paid manual refresh.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SMallCardRefresh")]
	public class C2SMallCardRefresh : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
