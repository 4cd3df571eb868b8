using Component = RealmExplorer.Server.Components.Component;

namespace RealmExplorer.Server.Data
{
    /// <summary>
    /// The stored form of one persistable component: the component itself, written by the
    /// XmlSerializer under its own type name (the persistable component types are the known types).
    /// A stored entity is a list of these.
    /// </summary>
    public class StoredComponent
    {
        public StoredComponent()
        {
        }

        public StoredComponent(Component component)
        {
            Component = component;
        }

        public Component Component { get; set; }
    }
}
