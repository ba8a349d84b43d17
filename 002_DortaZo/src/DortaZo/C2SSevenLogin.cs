/*
 * Protobuf-net request naming one activity: the session token in field 1 and activityId as a
 * required varint in field 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Asks for the state of one continuous-login activity.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SSevenLogin")]
	public class C2SSevenLogin : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _activityId;
		/// <summary>
		/// Required, so activityId 0 is sent as 0x10 0x00 instead of being dropped; an id of 200
		/// needs two bytes, 0xC8 0x01.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
