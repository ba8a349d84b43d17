/*
 * Captures console output so the GameLog filters can be checked by what they print. Capture points
 * Console.Out at a synchronized StringWriter for the duration of one action and restores the
 * previous writer in finally, even if the action throws. The test sets Type as a bit mask with one
 * bit per category value, and then turns IsShowLog off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameLogTests
{
    internal static string Capture(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(writer));
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    [Fact]
    public void CategoryFilterPassesOnlySetBitsAndLogDebugBypassesIt()
    {
        GameLog log = new GameObject("GameLog").AddComponent<GameLog>();
        // Only the bit at Login's value is set, so a Battle message prints nothing while a Login
        // message prints with its category prefix.
        log.Type = (GameLog.GameLogType)(1 << (int)GameLog.GameLogType.Login);
        GameLog.Instance = log;

        Assert.Contains("GameLogType=Login hello", Capture(() => GameLog.Log(GameLog.GameLogType.Login, "hello")));
        Assert.Equal("", Capture(() => GameLog.Log(GameLog.GameLogType.Battle, "hidden")));

        log.IsShowLog = false;
        Assert.Equal("", Capture(() => GameLog.Log(GameLog.GameLogType.Login, "off")));
        // With IsShowLog off, Log is silent but LogDebug still prints.
        Assert.Contains("always", Capture(() => GameLog.LogDebug("always")));
    }
}
