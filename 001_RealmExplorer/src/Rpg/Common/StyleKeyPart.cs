namespace RealmExplorer.Rpg.Common {
	/// <summary>
	/// Part of the character's style key.
	/// </summary>
	public enum StyleKeyPart {
		/// <summary>
		/// Values are implicit from 0 in body order, so reordering members changes what each part
		/// means.
		/// </summary>
		Chest = 0,
		LeftArm,
		RightArm,
		LeftHand,
		RightHand,
		LeftLeg,
		RightLeg,
		LeftFoot,
		RightFoot,
		Waist,
		Skirt,
		Head,
		Hair,
		FacialHair
	}
}
