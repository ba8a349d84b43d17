/*
 * Protobuf-net request with a required token and a repeated list of icon ids.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Marks head portraits as seen.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2SCLOSEICONLIST")]
	public class C2SCLOSEICONLIST : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private readonly List<int> _iconIds = new List<int>();
		/// <summary>
		/// iconIds has no setter and starts empty, so callers add to it. As a repeated field that
		/// is not required, an empty list writes nothing, and each id is written with its own tag.
		/// </summary>
		[ProtoMember(2, Name = @"iconIds", DataFormat = DataFormat.TwosComplement)]
		public List<int> iconIds
		{
			get { return _iconIds; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
