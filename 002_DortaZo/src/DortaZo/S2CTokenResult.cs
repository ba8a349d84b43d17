using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to the socket token; gameflag 0 goes to the lobby, 1 resumes a PVP battle.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CTokenResult")]
	public class S2CTokenResult : IExtensible
	{
		private int _gameflag;
		[ProtoMember(1, IsRequired = true, Name = @"gameflag", DataFormat = DataFormat.TwosComplement)]
		public int gameflag
		{
			get { return _gameflag; }
			set { _gameflag = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
