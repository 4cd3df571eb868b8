/*
 * Persistable data holder for acting with an item: range, delay between acts, commit delay,
 * whether the item is shown, and an appearance id.
 */
using System;
using RealmExplorer.Components.Interactions;


namespace RealmExplorer.Server.Components.Items
{
    public class Actable : Component, RealmExplorer.Components.Interactions.IActable, IPersistableComponent
    {
        public float Range { get; set; }
        public float DelayBetweenActs { get; set; }
        public float ActionCommitDelay { get; set; }
        public bool ShowItem { get; set; }
        public ushort AppearanceId { get; set; }

    }
}
