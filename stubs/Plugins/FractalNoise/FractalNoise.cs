// Stand-in for the fractal noise utility: FractalNoise, hybrid multifractal sums of 2D gradient noise.
using System;

public class FractalNoise
{
    private readonly float _lacunarity;
    private readonly float _octaves;
    private readonly float[] _exponents;
    private readonly int[] _perm = new int[512];

    /// <summary>
    /// inH is how fast higher octaves fade, inLacunarity the frequency step between octaves, and
    /// inOctaves their count (a fraction adds part of one more). The noise is the same every run.
    /// </summary>
    public FractalNoise(float inH, float inLacunarity, float inOctaves)
    {
        _lacunarity = inLacunarity;
        _octaves = inOctaves;
        _exponents = new float[(int)inOctaves + 1];
        for (int i = 0; i < _exponents.Length; ++i)
        {
            _exponents[i] = (float)Math.Pow(inLacunarity, -i * inH);
        }
        Random random = new Random(0);
        for (int i = 0; i < 256; ++i)
        {
            _perm[i] = i;
        }
        for (int i = 255; i > 0; --i)
        {
            int j = random.Next(i + 1);
            int swap = _perm[i];
            _perm[i] = _perm[j];
            _perm[j] = swap;
        }
        Array.Copy(_perm, 0, _perm, 256, 256);
    }

    /// <summary>
    /// Each octave adds its noise plus offset, weighted by the running product of the octaves
    /// before it, so rough areas get rougher and smooth ones stay smooth.
    /// </summary>
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (Noise(x, y) + offset) * _exponents[0];
        float weight = result;
        x *= _lacunarity;
        y *= _lacunarity;
        int octave = 1;
        for (; weight > 0.001f && octave < (int)_octaves; ++octave)
        {
            weight = Math.Min(weight, 1f);
            float signal = (Noise(x, y) + offset) * _exponents[octave];
            result += weight * signal;
            weight *= signal;
            x *= _lacunarity;
            y *= _lacunarity;
        }
        float remainder = _octaves - (int)_octaves;
        if (remainder > 0f)
        {
            result += remainder * Noise(x, y) * _exponents[octave];
        }
        return result;
    }

    /// <summary>
    /// Gradient noise of about -1 to 1, smooth across the unit grid.
    /// </summary>
    private float Noise(float x, float y)
    {
        int xi = (int)Math.Floor(x);
        int yi = (int)Math.Floor(y);
        float xf = x - xi;
        float yf = y - yi;
        int a = xi & 255;
        int b = yi & 255;
        float n00 = Gradient(_perm[_perm[a] + b], xf, yf);
        float n10 = Gradient(_perm[_perm[a + 1] + b], xf - 1f, yf);
        float n01 = Gradient(_perm[_perm[a] + b + 1], xf, yf - 1f);
        float n11 = Gradient(_perm[_perm[a + 1] + b + 1], xf - 1f, yf - 1f);
        float u = Fade(xf);
        float v = Fade(yf);
        float bottom = n00 + (n10 - n00) * u;
        float top = n01 + (n11 - n01) * u;
        return bottom + (top - bottom) * v;
    }

    private static float Fade(float t)
    {
        return t * t * t * (t * (t * 6f - 15f) + 10f);
    }

    private static float Gradient(int hash, float x, float y)
    {
        switch (hash & 3)
        {
            case 0: return x + y;
            case 1: return y - x;
            case 2: return x - y;
            default: return -x - y;
        }
    }
}
