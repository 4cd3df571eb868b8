/*
 * Byte-backed crafting action codes, with None as 0 and two actions.
 */
namespace RealmExplorer.Rpg.Items.Crafting {
	public enum CraftActionType : byte {
		None = 0,
		CraftItem = 1,
		CraftRecipes = 2,
	}
}
