/*
 * Checks that DebugMonitor passes on trace output of this process, tagged with its process id,
 * only between Start and Stop, and that one line written in two parts arrives as a single line.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RealmExplorer.Server.Admin.UI;
using Xunit;

namespace RealmExplorer.Tests.AdminUI
{
  public class DebugMonitorTests
  {
    [Fact]
    public void TraceLinesOfThisProcessArriveOnlyBetweenStartAndStop()
    {
      var lines = new List<KeyValuePair<int, string>>();
      OutputDebugStringHandler record = (pid, text) =>
      {
        lock (lines)
        {
          // Only this test's lines are kept.
          if (text.Contains("monitor test"))
          {
            lines.Add(new KeyValuePair<int, string>(pid, text));
          }
        }
      };
      DebugMonitor.OnOutputDebugString += record;
      try
      {
        Trace.WriteLine("monitor test before");
        DebugMonitor.Start();
        Trace.Write("monitor test ");
        Trace.WriteLine("connecting");
        DebugMonitor.Stop();
        // A second Stop in a row must not throw.
        DebugMonitor.Stop();
        Trace.WriteLine("monitor test after");
      }
      finally
      {
        DebugMonitor.OnOutputDebugString -= record;
      }

      // The expected text lacks the line break that WriteLine adds, so the monitor must hand on
      // the line without it.
      Assert.Equal(new[] { new KeyValuePair<int, string>(Process.GetCurrentProcess().Id, "monitor test connecting") }, lines);
    }
  }
}
