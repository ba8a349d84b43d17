using System;

namespace ProtoBuf
{
	/// <summary>
	/// Intended to be an implementation detail for the XML/dynamic API
	/// this only defines the basic wire-types; a complete .NET mapping
	/// would require the Tag; this does not cover any of the "packed" api
	/// </summary>
	public enum WireType
	{
		/// <summary>
		/// Unknown wire-type - incorrect storage/data corruption?
		/// </summary>
		None = -1,
		/// <summary>
		/// Base varint encoding - int32, int64, enum, etc
		/// </summary>
		Variant = 0,		// int32, int64
		/// <summary>
		/// Fixed-length 8-byte encoding
		/// </summary>
		Fixed64 = 1,
		/// <summary>
		/// Length-prefixed string encoding
		/// </summary>
		String = 2,			// also includes packed collections
		/// <summary>
		/// Group start token - see "sub objects" on http://code.google.com/apis/protocolbuffers/docs/encoding.html
		/// </summary>
		StartGroup = 3,
		/// <summary>
		/// Group end token - see "sub objects" on http://code.google.com/apis/protocolbuffers/docs/encoding.html
		/// </summary>
		EndGroup = 4,
		/// <summary>
		/// Fixed-length 4-byte encoding
		/// </summary>
		Fixed32 = 5,
		/// <summary>
		/// Variable-length integer interpreted using zig-zag semantics
		/// </summary>
		SignedVariant = 8
	}
}
