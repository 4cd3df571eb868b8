using System;
using System.Linq;
using Artemis.Attributes;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal sealed class WeatherProcessor : GameProcessingSystem, IInternal
    {
        private readonly Random _random = new Random();

        private Artemis.Entity _timeEntity;

        /// <summary>
        /// Both lookups are cached on first use; the first Time entity found is kept for good.
        /// </summary>
        private Artemis.Entity TimeEntity => _timeEntity ?? (_timeEntity = EntityLayer.GetEntities(Artemis.Aspect.One(typeof(Components.Time))).FirstOrDefault());

        private Components.Time _timeComponent;

        private Components.Time TimeComponent => _timeComponent ?? (_timeComponent = TimeEntity.GetComponent<Components.Time>());

        public WeatherProcessor() : base(typeof(Components.Weather))
        {
        }

        /// <summary>
        /// Starts the weather system at the realm's time and steps through its states, each one a
        /// transition from StartState to TargetState and then a static hold; a used-up system gives
        /// way to the next one drawn for the season.
        /// </summary>
        public override void Process(Artemis.Entity entity)
        {
            var weather = entity.GetComponent<Components.Weather>();
            var now = TimeComponent.Date;

            if (!weather.CurrentWeatherSystemInitialized || now < weather.StartTime || (now >= weather.EndTime && weather.StateIndex == weather.CurrentWeather.Count))
            {
                // A system set by an admin is kept; otherwise (a new realm, the states used up, or
                // the clock set back before the state's start) the next one is drawn.
                if (weather.CurrentWeatherSystemInitialized || weather.CurrentWeather.Count == 0)
                {
                    var system = NextSystem(weather, now);
                    weather.CurrentWeather.Clear();
                    weather.CurrentWeather.AddRange(system.WeatherPatterns);
                }

                weather.Reset();
                weather.CurrentWeatherSystemInitialized = true;
                weather.StartTime = now.Add(weather.SystemDelay);
            }
            else if (now >= weather.EndTime)
            {
                weather.StartState = weather.TargetState;
                weather.TargetState = weather.CurrentWeather[weather.StateIndex++];
                weather.TransitionComplete = false;
                weather.StartTime = now;
            }
            else if (!weather.TransitionComplete && now >= weather.TransitionEndTime)
            {
                weather.TransitionComplete = true;
            }
            else
            {
                return;
            }

            weather.TransitionEndTime = weather.StartTime.AddMinutes(weather.TransitionDuration);
            weather.EndTime = weather.TransitionEndTime.AddMinutes(weather.StaticStateDuration);
            EntityLayer.NetworkFlush(weather);
        }

        /// <summary>
        /// One roll for the season of the region's pattern: each system allowed in the season takes
        /// its Probability (plus ProbabilityModifier) of it, and ClearWeather takes what is left.
        /// </summary>
        private Components.WeatherSystem NextSystem(Components.Weather weather, DateTime now)
        {
            weather.Season = weather.Region.GetSeason(now.DayOfYear);
            var pattern = weather.Patterns.First(p => p.Region.Type == weather.Region.Type);
            var roll = (float)_random.NextDouble();

            foreach (var system in pattern.Systems.Where(s => s.RestrictedToSeason.Contains(weather.Season)))
            {
                roll -= system.Probability + weather.ProbabilityModifier;
                if (roll < 0)
                {
                    return system;
                }
            }

            return pattern.ClearWeather;
        }
    }
}
