using System;

namespace RealmExplorer.Rpg.Inventory {
	/// <summary>
	/// Inventory Action Types.
	/// </summary>
	public enum InventoryActionType : byte {
		/// <summary>
		/// These codes differ from ContainerActionType, so Drop is 2 here but 6 there.
		/// </summary>
		None = 0,
		Swap = 1,
		Drop = 2,
		Equip = 3,
		UnEquip = 4,
		Split = 5,
		SplitDrop = 6,
		Tidy = 7
	}
}
