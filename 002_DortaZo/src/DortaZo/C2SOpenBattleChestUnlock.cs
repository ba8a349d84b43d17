/*
 * Protobuf-net request naming a chest slot to start unlocking: the session token in field 1 and
 * pos in field 2, both always written because they are marked required.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Starts unlocking the battle chest in slot pos.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SOpenBattleChestUnlock")]
	public class C2SOpenBattleChestUnlock : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _pos;
		[ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		/// <summary>
		/// Unknown-field store managed through Extensible; it lets fields this class lacks pass
		/// through a read and a write unchanged.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
