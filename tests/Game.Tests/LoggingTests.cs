/*
 * Checks that the shipped GameLog prefab's category mask lets error categories through under the
 * name the caller passed and drops other categories. It also checks that, once the log viewers are
 * added through Launcher commands, one Debug.Log line reaches both the OutLog file and the
 * on-screen reporter.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoggingTests
{
    [Fact]
    public void TheShippedMaskShowsErrorsUnderTheNameTheCallerGaveAndHidesOtherCategories()
    {
        Session.EnsureLobby();
        // Loads the prefab from resources, so the assertions test the mask as configured on that
        // prefab and not on a new component.
        GameLog shipped = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<GameObject>("Config/GameLogPrefab", "GameLogPrefab").GetComponent<GameLog>();
        Assert.Contains("Error: GameLogType=Error broken", GameLogTests.Capture(() => shipped.ShowLog(GameLog.LogType.Error, GameLog.GameLogType.Error, "broken")));
        // Both Error and ERROR pass, and the written text keeps whichever spelling the caller
        // used.
        Assert.Contains("Error: GameLogType=ERROR broken", GameLogTests.Capture(() => shipped.ShowLog(GameLog.LogType.Error, GameLog.GameLogType.ERROR, "broken")));
        Assert.Contains("GameLogType=Login signed in", GameLogTests.Capture(() => shipped.ShowLog(GameLog.LogType.Log, GameLog.GameLogType.Login, "signed in")));
        Assert.Equal("", GameLogTests.Capture(() => shipped.ShowLog(GameLog.LogType.Log, GameLog.GameLogType.Battle, "hidden")));
    }

    [Fact]
    public void OutLogWritesItsFileAndTheReporterDrawsTheLogOnScreen()
    {
        Session.EnsureLobby();
        Program.Run("add LogViewer Reporter ReporterGUI OutLog");
        PlayerLoop.RunFrame();
        Debug.Log("logged for the viewers");
        string file = Path.Combine(Application.persistentDataPath, "OutLog.txt");
        // Polled with RunUntil because the file need not hold the line right after Debug.Log; the
        // check fails after RunUntil's 30 seconds.
        Assert.True(Session.RunUntil(() => File.Exists(file) && File.ReadAllText(file).Contains("logged for the viewers")));
        Assert.Contains("Log: logged for the viewers", GUI.lastFrameTexts);
        // Destroy takes effect at the end of a frame, so one more frame runs to remove the viewers
        // before later tests.
        UnityEngine.Object.Destroy(Program.FindActive("LogViewer"));
        PlayerLoop.RunFrame();
    }
}
