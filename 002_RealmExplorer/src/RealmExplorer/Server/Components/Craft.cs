/*
 * Server-side crafting component that sends the owning player the recipes it can craft and reads
 * that player's craft requests. NetworkSerialize writes a recipe count, then for each recipe its
 * max quantity, template id, icon, name and index, followed by a byte-sized ingredient count and
 * each ingredient's template id and quantity. NetworkUpdate writes the requested action into
 * Action and sets IsDirty directly, not through the entity layer. Messages go only to the owner,
 * on the craft-state channel.
 */
#region Using Statements

using System;
using System.Linq;

using RealmExplorer.Utilities;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using Lidgren.Network;


using Artemis;
using System.Collections.Generic;
using RealmExplorer.Rpg.Items;
using RealmExplorer.Rpg.Items.Crafting;
using RealmExplorer.Network;

#endregion


namespace RealmExplorer.Server.Components
{
    public class Craft : Component, RealmExplorer.Components.ICraft, INetworkComponent, IPersistableComponent
    {
        public CraftAction Action { get; set; }

        public List<CraftableRecipe> CraftableRecipes { get; set; }

        /// <summary>
        /// Both start empty, so a fresh component serializes a recipe count of zero.
        /// </summary>
        public Craft()
        {
            Action = new CraftAction();
            CraftableRecipes = new List<CraftableRecipe>();
        }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            OutgoingMessage m = networkProcessor.CreateMessage(this, Entity.UniqueId);
            
            /**
             * Send each recipe that can be crafted
             */
            m.Message.Write(CraftableRecipes.Count);
            foreach(CraftableRecipe craftableRecipe in CraftableRecipes) {

                m.Message.Write(craftableRecipe.MaxQuantity);

                // Template names are turned into numeric template ids through the entity layer
                // before they are sent.
                m.Message.Write(EntityLayer.GetTemplateId(craftableRecipe.CraftRecipe.TemplateName));
                m.Message.Write(craftableRecipe.CraftRecipe.IconId);
                m.Message.Write(craftableRecipe.CraftRecipe.Name);
                m.Message.Write(craftableRecipe.CraftRecipe.Index);

                // write number of ingredients for this recipe
                m.Message.Write((byte)craftableRecipe.CraftRecipe.CraftIngredients.Count);

                // write ingredient information
                foreach(CraftIngredient craftIngredient in craftableRecipe.CraftRecipe.CraftIngredients) {

                    m.Message.Write(EntityLayer.GetTemplateId(craftIngredient.TemplateName));
                    m.Message.Write(craftIngredient.Quantity);
                }
            }

            return m;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
			// The action type byte is read unconditionally; for CraftItem it is followed by a
			// ushort item template id, a ushort quantity and a byte index.
			Action.ActionType = (CraftActionType)msg.ReadByte();
			if(Action.ActionType == CraftActionType.CraftItem) {

				ushort itemId = msg.ReadUInt16();
				string itemTemplateName = EntityLayer.GetTemplateName(itemId);
				// An unknown template id returns before the quantity and index are read and before
				// IsDirty is set, but ActionType has already been overwritten.
				if(itemTemplateName == null) {
					return;
				}

				Action.TemplateName = itemTemplateName;
				Action.Quantity = msg.ReadUInt16();
				Action.Index = msg.ReadByte();
			}

            // Sets IsDirty on this component directly, unlike SetDirty, which goes through the
            // entity layer; any other action type arrives here with only ActionType changed.
            SetIsDirty(true);
        }

        public bool IsNetworkDirty { get; set; }

        public NetDeliveryMethod GetDeliveryMethod()
        {
            return NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            return (int)SequenceChannel.CraftState;
        }

        public OutgoingMessage.RecipientTargets GetRecipientTargets()
        {
            // Recipe lists are sent only to the owning client.
            return OutgoingMessage.RecipientTargets.Self;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentCraft;
        }
    }
}
