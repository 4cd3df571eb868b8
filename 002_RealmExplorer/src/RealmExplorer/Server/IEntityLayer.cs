/*
 * Gives scripts, components and templates the entity world without the GameServer type: creating
 * and deleting entities, component queries and changes, network flushing, systems, template ids
 * and names, and craft recipes.
 */
using System.Collections.Generic;
using Artemis;
using Artemis.System;
using RealmExplorer.Rpg.Items.Crafting;
using RealmExplorer.Server.Network;
using Component = RealmExplorer.Server.Components.Component;

namespace RealmExplorer.Server
{
    /// <summary>
    /// The game server's entity services as components, systems, handlers and templates see them.
    /// </summary>
    public interface IEntityLayer
    {
        Data.PlayerDal PlayerDal { get; }

        Entity CreateEntity();
        /// <summary>
        /// The name is an IEntityTemplate's TemplateName. Each template also has a ushort
        /// TemplateId, and GetTemplateId and GetTemplateName map between the two. Its Create takes
        /// an object customization of the same kind as the one here.
        /// </summary>
        Entity CreateEntity(string templateName);
        Entity CreateEntity(string templateName, object customization);
        void DeleteEntity(Entity entity);

        IEnumerable<Entity> GetEntities(Aspect aspect);
        Entity GetEntity(ulong uniqueId);

        IEnumerable<Component> GetComponents(Entity entity);
        T GetComponent<T>(Entity entity) where T : Component;
        bool HasComponent<T>(Entity entity) where T : Component;
        T AddComponent<T>(Entity entity, T component) where T : Component;
        /// <summary>
        /// PlayerDal.Load returns a character's restored components for its caller to add to the
        /// player entity, and this call takes such a list in one go.
        /// </summary>
        IEnumerable<Component> AddComponents(Entity entity, IEnumerable<Component> components);
        void RemoveComponent<T>(Entity entity) where T : Component;

        void ForceSystemProcessing(Entity entity, Component component);
        void NetworkFlush(Entity entity);
        void NetworkFlush(INetworkComponent component);
        void SetDirtyComponent(Component component);
        void ClearDirtyComponent(Component component);

        T GetSystem<T>() where T : EntitySystem;

        ushort GetTemplateId(string templateName);
        string GetTemplateName(ushort templateId);
        string GetTerrainTemplateName(byte terrainType);
        Dictionary<string, List<CraftRecipe>> GetCraftRecipes();
    }
}
