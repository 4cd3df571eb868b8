/*
 * Gives a name to every value a byte can hold as a mount point for items on a character's style,
 * so a slot number read from a byte always maps to a named member. Values 0 to 9 are the fixed
 * mounts, 10 to 64 are reserved placeholders and 65 to 255 are custom placeholders, all but the
 * first ten numbered implicitly in declaration order.
 */
namespace RealmExplorer.Rpg.Characters {
	/// <summary>
	/// Where an item slot mounts on a character's style definition.
	/// </summary>
	public enum MountSlot : byte {
		/// <summary>
		/// None is 0, the value a zeroed byte holds, so an unset slot reads as no mount.
		/// </summary>
		None = 0,

		RightHand = 1,
		Back = 2,
		LeftHip = 3,
		RightHip = 4,
		Shield = 5,
		LeftHand = 6,

		/// <summary>
		/// FacialHair = 9 anchors the implicit numbering below, so changing it or inserting a
		/// member after it shifts every later value, for example Reserved10 would become 11.
		/// </summary>
		Helmet = 7,
		Hair = 8,
		FacialHair = 9,

		/// <summary>
		/// Reserved10 through Reserved64 take 10 to 64 in order, 55 members with no explicit
		/// values, so each name matches its number.
		/// </summary>
		Reserved10, Reserved11, Reserved12, Reserved13,
		Reserved14, Reserved15, Reserved16, Reserved17,
		Reserved18, Reserved19, Reserved20, Reserved21,
		Reserved22, Reserved23, Reserved24, Reserved25,
		Reserved26, Reserved27, Reserved28, Reserved29,
		Reserved30, Reserved31, Reserved32, Reserved33,
		Reserved34, Reserved35, Reserved36, Reserved37,
		Reserved38, Reserved39, Reserved40, Reserved41,
		Reserved42, Reserved43, Reserved44, Reserved45,
		Reserved46, Reserved47, Reserved48, Reserved49,
		Reserved50, Reserved51, Reserved52, Reserved53,
		Reserved54, Reserved55, Reserved56, Reserved57,
		Reserved58, Reserved59, Reserved60, Reserved61,
		Reserved62, Reserved63, Reserved64,

		/// <summary>
		/// Custom65 through Custom255 take 65 to 255 and fill the byte range; a member added after
		/// Custom255 would need 256 and fail to compile against the byte base type.
		/// </summary>
		Custom65, Custom66, Custom67, Custom68, Custom69,
		Custom70, Custom71, Custom72, Custom73, Custom74,
		Custom75, Custom76, Custom77, Custom78, Custom79,
		Custom80, Custom81, Custom82, Custom83, Custom84,
		Custom85, Custom86, Custom87, Custom88, Custom89,
		Custom90, Custom91, Custom92, Custom93, Custom94,
		Custom95, Custom96, Custom97, Custom98, Custom99,
		Custom100, Custom101, Custom102, Custom103, Custom104,
		Custom105, Custom106, Custom107, Custom108, Custom109,
		Custom110, Custom111, Custom112, Custom113, Custom114,
		Custom115, Custom116, Custom117, Custom118, Custom119,
		Custom120, Custom121, Custom122, Custom123, Custom124,
		Custom125, Custom126, Custom127, Custom128, Custom129,
		Custom130, Custom131, Custom132, Custom133, Custom134,
		Custom135, Custom136, Custom137, Custom138, Custom139,
		Custom140, Custom141, Custom142, Custom143, Custom144,
		Custom145, Custom146, Custom147, Custom148, Custom149,
		Custom150, Custom151, Custom152, Custom153, Custom154,
		Custom155, Custom156, Custom157, Custom158, Custom159,
		Custom160, Custom161, Custom162, Custom163, Custom164,
		Custom165, Custom166, Custom167, Custom168, Custom169,
		Custom170, Custom171, Custom172, Custom173, Custom174,
		Custom175, Custom176, Custom177, Custom178, Custom179,
		Custom180, Custom181, Custom182, Custom183, Custom184,
		Custom185, Custom186, Custom187, Custom188, Custom189,
		Custom190, Custom191, Custom192, Custom193, Custom194,
		Custom195, Custom196, Custom197, Custom198, Custom199,
		Custom200, Custom201, Custom202, Custom203, Custom204,
		Custom205, Custom206, Custom207, Custom208, Custom209,
		Custom210, Custom211, Custom212, Custom213, Custom214,
		Custom215, Custom216, Custom217, Custom218, Custom219,
		Custom220, Custom221, Custom222, Custom223, Custom224,
		Custom225, Custom226, Custom227, Custom228, Custom229,
		Custom230, Custom231, Custom232, Custom233, Custom234,
		Custom235, Custom236, Custom237, Custom238, Custom239,
		Custom240, Custom241, Custom242, Custom243, Custom244,
		Custom245, Custom246, Custom247, Custom248, Custom249,
		Custom250, Custom251, Custom252, Custom253, Custom254,
		Custom255
	}
}
