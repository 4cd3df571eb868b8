#region Using Statements

using Artemis;
using Artemis.Interface;
using System.Xml.Serialization;

using RealmExplorer.Utilities;

#endregion


namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// Base for all server components. Dirty state is tracked by the EntityLayer, so EntityLayer
    /// must be set before SetDirty or ClearDirty is called.
    /// </summary>
    public class Component : IComponent
    {

        /// <summary>
        /// Gets or sets the owning entity.
        /// </summary>
        /// <value>
        /// The owning entity.
        /// </value>
        [XmlIgnore]
        public Entity Entity { get; set; }


        [XmlIgnore]
        public IEntityLayer EntityLayer { get; set; }

        /// <summary>
        /// Is component dirty?  Used for pushing state to client.
        /// </summary>
        [XmlIgnore]
        public bool IsDirty { get; private set; }

        /// <summary>
        /// Goes through the layer rather than setting IsDirty directly, so the layer can track
        /// which components need pushing.
        /// </summary>
        public void SetDirty()
        {
            EntityLayer.SetDirtyComponent(this);
        }

        public void ClearDirty()
        {
            EntityLayer.ClearDirtyComponent(this);
        }

        /// <summary>
        /// Sets the flag alone, without telling the layer; network input handlers use this to mark
        /// a component for processing.
        /// </summary>
        internal void SetIsDirty(bool dirty)
        {
            IsDirty = dirty;
        }
    }
}
