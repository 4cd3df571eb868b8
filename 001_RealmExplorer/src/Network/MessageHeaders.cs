namespace RealmExplorer.Network {
	/// <summary>
	/// Message ID constants for use in game logic.
	/// </summary>
	public enum MessageHeaders : byte {
		/// <summary>
		/// Values are implicit and follow on from each other, so inserting a member shifts every
		/// later value and breaks agreement between client and server. Add new members only where
		/// an explicit value starts a block.
		/// </summary>
		Invalid	= 0,

		// Main Menu Things
		Hello,
		CreateCharacter,
		CharacterList,
		SelectCharacter,
		DeleteCharacter,
	
		/// <summary>
		/// Pinned at 16, so Hello to DeleteCharacter take 1 to 5 and Chat to Container take 17 to
		/// 24.
		/// </summary>
		LastMainMenuMessageHeader = 16,
	
		// Client messages
		Chat,
		DisconnectReason,
	
		Interact,
		InteractTerrainObject,
		ActionMessage,
	
		ActionHit,
	
		Rotate,
	
		Container,
	
		// Admin commands
		ForceStop = 40,
		/// <summary>
		/// Counting on from ForceStop, AdminAnnouncement is 44, Ready is 53 and ComponentTransform
		/// is 56.
		/// </summary>
		WeatherSystem,
		Bans,
		ForceSave,
	
		// Stuff the client wants to know about.
		AdminAnnouncement,
		SetWeather,
		SetTime,
		KickPlayer,
		BanPlayer,
		ServerSettings,
		ClientCharacterSelection,
		ClientConnection,
		ClientList,
		Ready,
	
		GameObject,
		LoadProgress,
	
		// Components
		ComponentTransform,
		ComponentMovement,
		
		ComponentCharacter,
		ComponentStyle,
	
		ComponentTime,
		ComponentWeather,
		
		ComponentFire,

		ComponentInventory,
		ComponentItem,
		ComponentStatus,
		ComponentCraft,
		ComponentInteraction,

		ComponentTerrainModifier,
		ComponentTerrainInventory,
		ComponentActor,
		ComponentActionBarSelection,
		ComponentRotatable,
		/// <summary>
		/// Ends the implicit run at 73, which leaves 74 to 99 unused before Terrain_Create.
		/// </summary>
		ComponentContainer,

		// Terrain
		Terrain_Create = 100,

		// Entity removal and the server's streams
		RemoveEntity = 110,
		DeleteComponent,
		GenericMessage,
	}
}
