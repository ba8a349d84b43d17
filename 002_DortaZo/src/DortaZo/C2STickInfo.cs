/*
 * Protobuf-net request with the session token in field 1 and a repeated list of TickType enum
 * values in field 2, each element written as its own varint under key 0x10.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Asks for the counts of the listed kinds (mail, achievement, PVE mail).
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"C2STickInfo")]
	public class C2STickInfo : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// Readonly and created up front, so the list is never null; deserialization appends to it,
		/// an empty list writes nothing for field 2, and duplicates go out as they are.
		/// </summary>
		private readonly List<TickType> _tickTypes = new List<TickType>();
		[ProtoMember(2, Name = @"tickTypes", DataFormat = DataFormat.TwosComplement)]
		public List<TickType> tickTypes
		{
			get { return _tickTypes; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
