using System.Linq;
using Artemis.Attributes;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal sealed class WeatherProcessor : GameProcessingSystem, IInternal
    {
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
        /// No per-entity weather work happens yet.
        /// </summary>
        public override void Process(Artemis.Entity entity)
        {
        }
    }
}
