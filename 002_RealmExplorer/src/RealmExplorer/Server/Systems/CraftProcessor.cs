/*
 * Works out which crafting recipes an entity can make from its inventory and carries out a
 * requested craft. Process acts only on a dirty Craft component. ProcessCraftAction rebuilds the
 * recipe list from summed item quantities, then for a CraftItem action consumes ingredients and
 * grants products, and rebuilds the list again. Process then resets the action to None and flushes
 * the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Rpg.Items.Crafting;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Systems
{
	/// <summary>
	/// This is a processor for the crafting system. It will determine what players can currently craft and
	/// proccess actual crafts.
	/// </summary>
	[ArtemisEntitySystem(Layer = 0)]
	internal sealed class CraftProcessor : GameProcessingSystem, IInternal
	{
		public CraftProcessor()
			: base(typeof(Craft), typeof(Inventory)) { }

		public override void Process(Entity entity)
		{
			var inventory = entity.GetComponent<Inventory>();
			var craft = entity.GetComponent<Craft>();

			// Clearing the flag first means each dirty mark is handled by one pass.
			if (!craft.IsDirty) return;
			craft.ClearDirty();

			ProcessCraftAction(craft, inventory);

			// Reset the action
			craft.Action.ActionType = CraftActionType.None;

			// Flushed after the reset, so the state passed on carries ActionType None and the
			// rebuilt recipe list.
			EntityLayer.NetworkFlush(craft);
		}

		private void UpdateCraftableItems(Craft craft, Inventory inventory)
		{
			// With no pending action the recipe list is left untouched, which is why Process
			// resets the action type only after ProcessCraftAction has run.
			if (craft.Action == null || craft.Action.ActionType == CraftActionType.None) return;

			// Keeps general and action-bar slots that hold an item id, and resolves each id to the
			// entity whose Identity matches. Ids with no matching entity are dropped.
			var items =
				inventory.InventorySlots.Where(s => (s.SlotType == InventorySlotType.Anything || s.SlotType == InventorySlotType.ActionBar) && s.ItemId != Guid.Empty)
					.Select(
						i =>
						EntityLayer.GetEntities(Aspect.All(typeof(Identity), typeof(Item))).FirstOrDefault(e => e.GetComponent<Identity>().Id == i.ItemId))
					.Where(i => i != null)
					.Select(i => i.GetComponent<Item>())
					.ToList();

			var itemDict = new Dictionary<string, float>();

			// Quantities are summed per template name, so two slots holding 3 and 4 of one
			// template give 7.
			foreach (var item in items)
			{
				if (itemDict.ContainsKey(item.TemplateName))
				{
					itemDict[item.TemplateName] += item.Quantity;
				}
				else
				{
					itemDict.Add(item.TemplateName, item.Quantity);
				}
			}

			UpdateCraftableItems(craft, itemDict);
		}

		private void ProcessCraftAction(Craft craft, Inventory inventory)
		{
			UpdateCraftableItems(craft, inventory);
			var inventoryProcessor = EntityWorld.SystemManager.GetSystem<InventoryProcessor>();

			switch (craft.Action.ActionType)
			{
				case CraftActionType.CraftItem:
					// Bail out if we have nothing to build
					if (craft.Action.Quantity <= 0) return;

					// See if we can do the craft
					var matchingCraft =
						craft.CraftableRecipes.FirstOrDefault(
							c => c.CraftRecipe.TemplateName == craft.Action.TemplateName && c.CraftRecipe.Index == craft.Action.Index);

					// A requested recipe that is absent from the refreshed list crafts nothing,
					// but the list is still rebuilt below.
					if (matchingCraft != null)
					{
						// Caps the request at the whole number of crafts the stock allows: a
						// request of 10 against a MaxQuantity of 3.5 makes 3.
						var amountToMake = Math.Min(craft.Action.Quantity, Math.Floor(matchingCraft.MaxQuantity));

						for (var i = 0; i < amountToMake; i++)
						{
							// Consume the ingredients
							foreach (var ingredient in matchingCraft.CraftRecipe.CraftIngredients)
							{
								// Ingredients are consumed once per crafted unit, before the
								// product entity is created.
								inventoryProcessor.Consume(inventory, ingredient.TemplateName, ingredient.QuantityConsumed);
							}

							// Create the item and give it to the player
							var newItem = EntityLayer.CreateEntity(matchingCraft.CraftRecipe.TemplateName);

							if (newItem != null)
							{
								inventoryProcessor.Acquire(inventory, newItem);
							}
						}
					}

					UpdateCraftableItems(craft, inventory);

					break;
			}
		}

		private void UpdateCraftableItems(Craft craft, Dictionary<string, float> itemQuantities)
		{
			craft.CraftableRecipes.Clear();

			foreach (KeyValuePair<string, List<CraftRecipe>> craftable in EntityLayer.GetCraftRecipes())
			{
				foreach (CraftRecipe recipe in craftable.Value)
				{
					var canCraft = true;

					// Look at what is needed to craft
					foreach (var ingredient in recipe.CraftIngredients)
					{
						// A recipe is excluded if any ingredient is missing or held below its
						// Quantity.
						if (!itemQuantities.ContainsKey(ingredient.TemplateName) || itemQuantities[ingredient.TemplateName] < ingredient.Quantity)
						{
							canCraft = false;
							break;
						}
					}

					if (canCraft)
					{
						// We can make an amount of these, how much - determined by what could be the limiting factor
						float maxMakeable = float.MaxValue;

						// Ingredients that consume nothing never limit the count; if no ingredient
						// consumes anything, MaxQuantity stays float.MaxValue.
						foreach (var ingredient in recipe.CraftIngredients.Where(c => c.QuantityConsumed > 0))
						{
							var itemQuantity = itemQuantities[ingredient.TemplateName];
							// The smallest ratio wins: 7 wood at 2 per craft gives 3.5. Flooring
							// waits until craft time.
							var makeable = itemQuantity / ingredient.QuantityConsumed;

							if (makeable < maxMakeable)
							{
								maxMakeable = makeable;
							}
						}

						craft.CraftableRecipes.Add(new CraftableRecipe()
						{
							CraftRecipe = recipe,
							MaxQuantity = maxMakeable
						});
					}
				}
			}
		}
	}
}
