// Stand-in for NGUI: RealTime, time that runs on while the game's time scale is changed.
using UnityEngine;

public static class RealTime
{
    public static float time
    {
        get { return Time.unscaledTime; }
    }
}
