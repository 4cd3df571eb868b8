using System;
using System.Globalization;
using System.IO;

namespace RealmExplorer.Utilities
{
  /// <summary>
  /// Writes log lines, each with a time stamp and level, to one file per day in the logs folder.
  /// The folder is [AppData]/.RealmExplorer/Logs unless OverrideLogsPath names another; it is
  /// created on first write. Safe to call from several threads.
  /// </summary>
  public static class FileLogger
  {
    private static readonly object fileLock = new object();

    private static string logsPath = Path.Combine(
      Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".RealmExplorer"), "Logs");

    public static void OverrideLogsPath(string path)
    {
      lock (fileLock)
      {
        logsPath = path;
      }
    }

    public static void Log(string message)
    {
      Write("INFO", message);
    }

    public static void LogWarning(string message)
    {
      Write("WARNING", message);
    }

    public static void LogError(string message)
    {
      Write("ERROR", message);
    }

    public static void LogException(Exception exception)
    {
      Write("EXCEPTION", exception.ToString());
    }

    private static void Write(string level, string message)
    {
      DateTime now = DateTime.Now;
      string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", now, level, message, Environment.NewLine);

      lock (fileLock)
      {
        Directory.CreateDirectory(logsPath);
        File.AppendAllText(Path.Combine(logsPath, now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ".log"), line);
      }
    }
  }
}
