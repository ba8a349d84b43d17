/*
 * Values 0 and 3 to 18 follow System.TypeCode numbering, with Unknown at 1; values from 100 cover
 * types TypeCode lacks.
 */
namespace ProtoBuf
{
	enum ProtoTypeCode
	{
		Empty = 0,
		Unknown = 1, 
		Boolean = 3,
		Char = 4,
		SByte = 5,
		Byte = 6,
		Int16 = 7,
		UInt16 = 8,
		Int32 = 9,
		UInt32 = 10,
		Int64 = 11,
		UInt64 = 12,
		Single = 13,
		Double = 14,
		Decimal = 15,
		DateTime = 16,
		String = 18,
		TimeSpan = 100,
		ByteArray = 101,
		Guid = 102,
		Uri = 103,
		Type = 104
	}
}
