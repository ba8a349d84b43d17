/*
 * Protobuf-net request with the same layout as the quest reward claim: the token in field 1 and a
 * quest index as a required varint in field 2.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Replaces the quest at index with a new one.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SRefreshQuest")]
	public class C2SRefreshQuest : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private int _index;
		/// <summary>
		/// An index of 2 encodes as 0x10 0x02; negatives are legal for the int type but cost ten
		/// bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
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
