/*
 * Byte-backed container action codes, with None as 0 and 1 to 11 each a distinct action.
 */
using System;

namespace RealmExplorer.Rpg.Inventory {
	/// <summary>
	/// Container Action Types.
	/// </summary>
	public enum ContainerActionType : byte {
		None = 0,
		Swap = 1,
		TakeFrom = 2,
		PutInto = 3,
		Tidy = 4,
		Close = 5,
		Drop = 6,
		Equip = 7,
		SplitPutInto = 8,
		SplitTakeFrom = 9,
		SplitDrop = 10,
		Split = 11
	}
}
