/*
 * Two modes, DONT_REQUIRE_LISTENER 0 and REQUIRE_LISTENER 1, set implicitly by declared order.
 */
namespace Summoner
{
    public enum MessengerMode
    {
        DONT_REQUIRE_LISTENER,
        REQUIRE_LISTENER,
    }
}
