/*
 * One head portrait id and its isNew mark, both required. A false isNew is still written, as one
 * tag byte for field 2 and one value byte.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// An unlocked head portrait and its new mark.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PlayerIconInfo")]
	public class PlayerIconInfo : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private bool _isNew;
		[ProtoMember(2, IsRequired = true, Name = @"isNew", DataFormat = DataFormat.Default)]
		public bool isNew
		{
			get { return _isNew; }
			set { _isNew = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
