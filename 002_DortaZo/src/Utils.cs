using UnityEngine;

/// <summary>
/// Provides string helpers for localization and number parsing. Each parse helper returns a
/// fallback value instead of throwing on bad input.
/// </summary>
public static class Utils
{
    //处理字符串 @的格式化
    public static string GetFormat(this string originalStr)
    {
        // A leading "@" marks a localization key. For example, "@title" becomes
        // ToLanguage("title"), while other strings are returned unchanged.
        if (originalStr.StartsWith("@"))
        {
            return GameTools.ToLanguage(originalStr.Substring(1));
        }
        return originalStr;
    }

    public static int AsInt(this string valueStr, int defaultValue = 0)
    {
        int result;
        if (!int.TryParse(valueStr, out result))
        {
            // Null, empty or out-of-range text gives the default.
            return defaultValue;
        }
        return result;
    }

    public static long AsLong(this string valueStr, long defaultValue = 0)
    {
        long result;
        if (!long.TryParse(valueStr, out result))
        {
            return defaultValue;
        }
        return result;
    }

    public static float AsFloat(this string valueStr, float defaultValue = 0)
    {
        float result;
        // The invariant culture makes "1.5" parse the same under any system locale.
        if (!float.TryParse(valueStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
        {
            return defaultValue;
        }
        return result;
    }
}
