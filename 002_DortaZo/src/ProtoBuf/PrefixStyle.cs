namespace ProtoBuf
{
	/// <summary>
	/// Indicates how string and sub-message data is encoded
	/// </summary>
	public enum PrefixStyle
	{
		/// <summary>
		/// Not prefixed (but instead suffixed by a sentinel value)
		/// </summary>
		None,
		/// <summary>
		/// Base-128 prefix (little-endian)
		/// </summary>
		Base128,
		/// <summary>
		/// 4-byte little-endian prefix
		/// </summary>
		Fixed32,
		/// <summary>
		/// 4-byte big-endian prefix
		/// </summary>
		Fixed32BigEndian
	}
}
