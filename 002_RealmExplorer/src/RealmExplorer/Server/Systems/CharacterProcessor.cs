/*
 * Carries out a character's pending interaction. When a dirty character has a target whose
 * Interaction component has a type other than None, that interaction runs for the character's
 * entity. The target is then cleared and the character is flushed to the network.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components.Interactions;

namespace RealmExplorer.Server.Systems
{
	[ArtemisEntitySystem(Layer=0)]
	internal sealed class CharacterProcessor: GameProcessingSystem, IInternal
	{
		public CharacterProcessor() 
			: base(typeof(Components.Character))
		{
			
		}
		
		
		public override void Process(Entity entity)
		{
			var character = entity.GetComponent<Components.Character>();
			if (!character.IsDirty) return;
			if (character.InteractTarget != null)
			{
				var interaction = EntityLayer.GetComponent<Interaction>(character.InteractTarget);
				if (interaction != null && interaction.InteractionType != Rpg.Interaction.InteractionType.None)
					interaction.Interact(entity);
				// Cleared even when the target had no usable interaction, so each request fires at
				// most once.
				character.InteractTarget = null;
			}
			character.ClearDirty();
			EntityLayer.NetworkFlush(character);
		}
	}
}
