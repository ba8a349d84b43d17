/*
 * Protobuf-net request carrying the session token as field 1 and the achievement id as field 2.
 * Both are required, so a zero id is still written.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Claims the reward of one achievement.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SAchGetReward")]
	public class C2SAchGetReward : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _achId;
		[ProtoMember(2, IsRequired = true, Name = @"achId", DataFormat = DataFormat.TwosComplement)]
		public int achId
		{
			get { return _achId; }
			set { _achId = value; }
		}
		/// <summary>
		/// Holds wire fields this class does not declare; it is created on first request.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
