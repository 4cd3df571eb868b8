using System;

namespace RealmExplorer.Utilities
{
  /// <summary>
  /// Process-wide log front: every call goes to the writers handed to Init. Until Init is called
  /// messages go to the console (errors to standard error).
  /// </summary>
  public static class Logger
  {
    private static Action<string> log = Console.WriteLine;
    private static Action<string> logWarning = message => Console.WriteLine("WARNING: " + message);
    private static Action<string> logError = message => Console.Error.WriteLine("ERROR: " + message);
    private static Action<Exception> logException = exception => Console.Error.WriteLine("EXCEPTION: " + exception);

    /// <summary>
    /// Replaces the writers; a null writer keeps the current one.
    /// </summary>
    public static void Init(Action<string> log, Action<string> logWarning, Action<string> logError, Action<Exception> logException)
    {
      Logger.log = log ?? Logger.log;
      Logger.logWarning = logWarning ?? Logger.logWarning;
      Logger.logError = logError ?? Logger.logError;
      Logger.logException = logException ?? Logger.logException;
    }

    public static void Log(string message)
    {
      log(message);
    }

    public static void Log(string format, params object[] args)
    {
      log(string.Format(format, args));
    }

    public static void Log(Exception exception)
    {
      logException(exception);
    }

    public static void LogWarning(string message)
    {
      logWarning(message);
    }

    public static void LogError(string message)
    {
      logError(message);
    }

    public static void LogException(Exception exception)
    {
      logException(exception);
    }
  }
}
