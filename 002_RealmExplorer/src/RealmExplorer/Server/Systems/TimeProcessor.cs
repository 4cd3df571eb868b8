using Artemis.Attributes;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal class TimeProcessor : GameProcessingSystem, IInternal
    {
        public TimeProcessor() : base(typeof(Components.Time))
        {
        }

        public override void Process(Artemis.Entity entity)
        {
            var time = entity.GetComponent<Components.Time>();
            // Delta is in 100 ns ticks; 10000 ticks make one millisecond, so a delta of 160000 is
            // 16 ms.
            var elapsedMilliseconds = EntityWorld.Delta / 10000.0f;

            time.TimeSinceNetworkSend += elapsedMilliseconds;

            // for now just synchronize the time to all clients every now and then
            if (!time.FreezeTime && time.DayLengthInMinutes != 0)
            {
                // RealMillisecondsPerMillisecond is the number of real milliseconds per game
                // millisecond, so larger values slow the game clock. A zero day length has no
                // rate, so the clock stands still.
                time.Date = time.Date.AddMilliseconds(elapsedMilliseconds / time.RealMillisecondsPerMillisecond);
            }

            // The clock is broadcast at most once every 120000 ms, which is two minutes, even
            // while frozen.
            if (time.TimeSinceNetworkSend < 120000.0f)
            {
                return;
            }

            Logger.Log($"Synchronizing Game Time: {time.Date} | FreezeTime={time.FreezeTime} | DayLengthInMinutes={time.DayLengthInMinutes}");

            time.TimeSinceNetworkSend = 0;
            EntityLayer.NetworkFlush(time);
        }
    }
}
