/*
 * Game time-part kinds serialized as integers 0 to 3; GAME_TIMEPART_NORMAL is zero and so the
 * default value.
 */
using ProtoBuf;

namespace DortaZo
{
    [ProtoContract]
    public enum GameTimePartType
    {
        [ProtoEnum]
        GAME_TIMEPART_NORMAL = 0,
        [ProtoEnum]
        GAME_TIMEPART_DIE_AT_ONCE = 1,
        [ProtoEnum]
        GAME_TIMEPART_DOUBLE_POWER = 2,
        [ProtoEnum]
        GAME_TIMEPART_GAMEOVER = 3,

    }
}
