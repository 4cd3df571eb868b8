using System;
using System.Diagnostics;
using System.Text;

namespace RealmExplorer.Server.Admin.UI
{
    /// <summary>
    /// Handles a line of debug output together with the id of the process that wrote it.
    /// </summary>
    /// <param name="pid">The id of the writing process.</param>
    /// <param name="text">The line written.</param>
    public delegate void OutputDebugStringHandler(int pid, string text);

    /// <summary>
    /// Gathers the debug and trace output of this process (Debug.Write and Trace.Write, which share
    /// one listener collection) and raises it line by line, on the thread that wrote it, between
    /// Start and Stop.
    /// </summary>
    public static class DebugMonitor
    {
        private static readonly object SyncRoot = new object();
        private static MonitorListener listener;

        /// <summary>
        /// Raised for every complete line of debug or trace output.
        /// </summary>
        public static event OutputDebugStringHandler OnOutputDebugString;

        /// <summary>
        /// Starts gathering output; a second Start while running does nothing.
        /// </summary>
        public static void Start()
        {
            lock (SyncRoot)
            {
                if (listener != null)
                {
                    return;
                }

                listener = new MonitorListener();
                Trace.Listeners.Add(listener);
            }
        }

        /// <summary>
        /// Stops gathering output; calling it again, or without Start, does nothing.
        /// </summary>
        public static void Stop()
        {
            lock (SyncRoot)
            {
                if (listener == null)
                {
                    return;
                }

                Trace.Listeners.Remove(listener);
                listener = null;
            }
        }

        private static void Raise(string text)
        {
            var handler = OnOutputDebugString;
            if (handler != null)
            {
                handler(Process.GetCurrentProcess().Id, text);
            }
        }

        /// <summary>
        /// Collects partial writes until a line ends, so each raised text is one whole line.
        /// </summary>
        private class MonitorListener : TraceListener
        {
            private readonly StringBuilder pending = new StringBuilder();

            public override void Write(string message)
            {
                lock (this.pending)
                {
                    this.pending.Append(message);
                }
            }

            public override void WriteLine(string message)
            {
                string line;
                lock (this.pending)
                {
                    line = this.pending.Append(message).ToString();
                    this.pending.Clear();
                }

                Raise(line);
            }
        }
    }
}
