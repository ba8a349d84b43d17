/*
 * Splits one string into fields and reads them by index as int, float, long or string. Get is the
 * only way to build an instance, and it picks the separators: ':' and ';' together by default, or
 * one or two given chars. Reads with an out-of-range index return 0 or an empty string instead of
 * throwing, and unparsable int or long fields also give 0.
 */
using System;

// 字符串解析工具类
public class StringParseTools
{
    /// <summary>
    /// 解析的字符串。
    /// </summary>
    private string[] str;

    /// <summary>
    /// 该类禁止外部构建实例。
    /// </summary>
    private StringParseTools() { }

    private static readonly char[] Separator = new char[] { ':', ';' };
    /// <summary>
    /// Both separators split in one pass, so "a:1;b:2" yields four fields: a, 1, b, 2.
    /// </summary>
    public static StringParseTools Get(string targetParseStr)
    {
        StringParseTools stringParseTools = new StringParseTools();

        stringParseTools.str = targetParseStr.Split(Separator);

        return stringParseTools;
    }

    public static StringParseTools Get(string targetParseStr, char sp1)
    {
        StringParseTools stringParseTools = new StringParseTools();

        stringParseTools.str = targetParseStr.Split(sp1);

        return stringParseTools;
    }

    public static StringParseTools Get(string targetParseStr, char sp1, char sp2)
    {
        StringParseTools stringParseTools = new StringParseTools();

        stringParseTools.str = targetParseStr.Split(sp1, sp2);

        return stringParseTools;
    }

    /// <summary>
    /// Counts records of `interval` fields each, rounding down: seven fields read in pairs give 3.
    /// </summary>
    public int Count(int interval = 1)
    {
        return (str.Length / interval);
    }

    public bool CheckIndex(int index)
    {
        return (index >= 0 && index < str.Length);
    }

    public int QueryInt(int index)
    {
        if (!CheckIndex(index))
            return 0;

        int.TryParse(str[index], out int result);
        
        return result;
    }

    public float QueryFloat(int index)
    {
        if (!CheckIndex(index))
            return 0;

        float result = str[index].AsFloat();

        return result;
    }

    public string QueryString(int index)
    {
        if (!CheckIndex(index))
            return string.Empty;

        return str[index];
    }

    public long QueryLong(int index)
    {
        if (!CheckIndex(index))
            return 0;

        long.TryParse(str[index], out long result);

        return result;
    }
}
