using System;
using RealmExplorer.Utilities;

/// <summary>
/// Log of the terrain engine; every message goes to the project's Logger. DrawLogs turns on the
/// verbose messages that callers guard with it.
/// </summary>
public static class GeneralLog
{
    public static bool DrawLogs = false;

    public static void Init()
    {
        Logger.Log("GeneralLog : terrain log started" + (DrawLogs ? " (verbose)" : ""));
    }

    public static void Log(string Message)
    {
        Logger.Log(Message);
    }

    public static void Log(string Source, string Message)
    {
        Logger.Log(Source + " : " + Message);
    }

    public static void LogError(string Message)
    {
        Logger.LogError(Message);
    }

    public static void LogException(Exception e)
    {
        Logger.LogException(e);
    }
}
