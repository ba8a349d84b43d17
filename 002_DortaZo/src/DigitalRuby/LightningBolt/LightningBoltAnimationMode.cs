/*
 * Declares four animation modes numbered 0 to 3, with None as the default.
 */
namespace DigitalRuby.LightningBolt
{
    public enum LightningBoltAnimationMode
    {
        None,
        Random,
        Loop,
        PingPong,
    }
}
