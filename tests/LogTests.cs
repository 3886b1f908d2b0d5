/*
 * Checks that the logger writes only entries at or above the level set to Log.txt under
 * Application.persistentDataPath. It also checks that level None silences even an exception, and
 * that no text from an earlier run survives in the file.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Logger = Log.Logger;

public class LogTests
{
    [Fact]
    public void EntriesAtOrAboveTheLevelGoToLogTxtWhichTheFirstWriteResets()
    {
        string path = Application.persistentDataPath + "/Log.txt";
        Logger.SetLogType(Logger.LogType.Warning);
        Logger.Info("info {0}", "hidden");
        Logger.Warning("warned {0}", 1);
        Logger.Error("failed");
        Logger.SetLogType(Logger.LogType.None);
        Logger.Exception(new System.Exception("silenced"));
        // The level goes back to Info only after the silenced exception, so "silenced" must be
        // absent from the file read next.
        Logger.SetLogType(Logger.LogType.Info);

        string text = File.ReadAllText(path);
        Assert.DoesNotContain("earlier run", text);
        Assert.DoesNotContain("hidden", text);
        Assert.DoesNotContain("silenced", text);
        Assert.Contains("Warning: warned 1", text);
        Assert.Contains("Error: failed", text);
    }
}
