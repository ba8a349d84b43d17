// Stand-in for NGUI: NGUIText, the colour tags of label text ("[rrggbb]text[-]").
using System.Globalization;
using UnityEngine;

public static class NGUIText
{
    /// <summary>The colour as six hex digits, red, green and blue.</summary>
    public static string EncodeColor(Color c)
    {
        return HexByte(c.r) + HexByte(c.g) + HexByte(c.b);
    }

    /// <summary>Wraps the text in a colour tag, so a label shows it in that colour.</summary>
    public static string EncodeColor(string text, Color c)
    {
        return "[" + EncodeColor(c) + "]" + text + "[-]";
    }

    /// <summary>Reads six hex digits (eight with alpha) from the offset; alpha is 1 without them.</summary>
    public static Color ParseColor(string text, int offset = 0)
    {
        float r = ParseByte(text, offset);
        float g = ParseByte(text, offset + 2);
        float b = ParseByte(text, offset + 4);
        float a = text.Length >= offset + 8 ? ParseByte(text, offset + 6) : 1f;
        return new Color(r, g, b, a);
    }

    private static string HexByte(float value)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(value) * 255f).ToString("x2");
    }

    private static float ParseByte(string text, int index)
    {
        return int.Parse(text.Substring(index, 2), NumberStyles.HexNumber) / 255f;
    }
}
