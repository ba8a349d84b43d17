using UnityEngine;

public class SmoothRandom
{
    static FractalNoise s_Noise;

    /// <summary>
    /// Return a 3D vector of smoothly changing values.
    /// </summary>

    static public Vector3 GetVector3(float speed)
    {
        // Three fixed offsets give each axis its own curve. A speed of 100 advances x by 1 per
        // second.
        float x = Time.time * 0.01f * speed;
        return new Vector3(Get().HybridMultifractal(x, 15.73f, 0.58f),
            Get().HybridMultifractal(x, 63.94f, 0.58f),
            Get().HybridMultifractal(x, 0.2f, 0.58f));
    }

    /// <summary>
    /// Get a smooth random value.
    /// </summary>
    /// <param name="speed">随机速度</param>
    static public float Get(float speed)
    {
        float x = Time.time * 0.01f * speed;
        // The extra 0.01 makes this change 100 times slower than GetVector3 at the same speed.
        return Get().HybridMultifractal(x * 0.01f, 15.7f, 0.65f);
    }

    static private FractalNoise Get()
    {
        // Created once on first use and shared by every caller.
        if (s_Noise == null) s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        return s_Noise;
    }
}
