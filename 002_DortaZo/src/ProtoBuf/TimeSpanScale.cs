/*
 * Scale codes 0 through 5, from days to ticks, plus MinMax at 15.
 */
namespace ProtoBuf
{
	enum TimeSpanScale
	{
		Days = 0,
		Hours = 1,
		Minutes = 2,
		Seconds = 3,
		Milliseconds = 4,
		Ticks = 5,
		MinMax = 15
	}
}
