using System;
using System.Diagnostics;
using System.Threading;

namespace TerrainEngine
{
    /// <summary>
    /// A background worker of the world: while the server runs it advances
    /// TerrainWorldServer.WorldTime and calls UpdateThread with a time slice of MaxUpdateTime.
    /// </summary>
    public class WorldThread
    {
        /// <summary>
        /// Seconds since the first worker started; the source of WorldTime.
        /// </summary>
        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        /// <summary>
        /// Milliseconds one UpdateThread call may use before its steps yield.
        /// </summary>
        public static int MaxUpdateTime = 30;

        public int ThreadId;
        public TerrainWorldServer Server;
        public Thread Thread;

        private long SliceEnd;

        public WorldThread(int ThreadId, TerrainWorldServer Server)
        {
            this.ThreadId = ThreadId;
            this.Server = Server;
            Thread = new Thread(Run);
            Thread.IsBackground = true;
            Thread.Name = "WorldThread " + ThreadId;
            Thread.Start();
        }

        public bool HasTime()
        {
            return Clock.ElapsedMilliseconds < SliceEnd;
        }

        private void Run()
        {
            while (Server.IsRunning)
            {
                long Start = Clock.ElapsedMilliseconds;
                TerrainWorldServer.WorldTime = Start / 1000f;
                SliceEnd = Start + MaxUpdateTime;
                try
                {
                    Server.UpdateThread(ThreadId, HasTime);
                }
                catch (Exception e)
                {
                    GeneralLog.LogException(e);
                }
                // A pass that found nothing to do leaves the core for a while.
                Thread.Sleep(Clock.ElapsedMilliseconds - Start < 1 ? 10 : 0);
            }
        }
    }
}
