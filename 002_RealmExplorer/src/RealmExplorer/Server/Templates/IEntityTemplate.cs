using Artemis;

namespace RealmExplorer.Server.Templates
{
    /// <summary>
    /// A named recipe for an entity, registered by the game server under its TemplateName.
    /// </summary>
    public interface IEntityTemplate
    {
        string TemplateName { get; }

        ushort TemplateId { get; }

        Entity Create(IEntityLayer entityLayer, object customization);
    }
}
