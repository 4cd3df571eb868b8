/*
 * Applies a changed action-bar selection to an entity's inventory. For entities that have both
 * components, a dirty selection is passed to the inventory processor's slot selection and then
 * flushed to the network.
 */
using RealmExplorer.Server.Components.Inventory;
using Artemis.Attributes;
using Artemis;


namespace RealmExplorer.Server.Systems
{
	[ArtemisEntitySystem(Layer=0)]
	public sealed class ActionBarSelectionProcessor : GameProcessingSystem, IInternal
	{
		public ActionBarSelectionProcessor ()
			: base(typeof(Components.Inventory.Inventory), typeof(ActionBarSelection))
		{
		}
		
		/// <summary>
		/// Fetched from the entity layer on first use and kept.
		/// </summary>
		private InventoryProcessor InventoryProcessor
		{
			get;
			set;
		}
		
		public override void Process(Entity entity)
		{
			var actionBarSelection = EntityLayer.GetComponent<ActionBarSelection>(entity);
			if (!actionBarSelection.IsDirty) return;
			// The flag is cleared before the work, so each change is handled once.
			actionBarSelection.ClearDirty();
			
			var inventory = EntityLayer.GetComponent<Components.Inventory.Inventory>(entity);
			if (this.InventoryProcessor == null)
				this.InventoryProcessor = EntityLayer.GetSystem<InventoryProcessor>();
			
			this.InventoryProcessor.SelectSlot(inventory, actionBarSelection);
			EntityLayer.NetworkFlush(actionBarSelection);
					
		}
	}
}
