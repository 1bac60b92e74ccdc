/* Encapsulates settings that are avaiable for configuring ad behavior */
public enum VungleAdOrientation {
	AutoRotate = 0,
	MatchVideo = 1
}

/* Gender should be set if you know the gender of the user */
public enum VungleGender {
	/// <summary>
	/// None is -1, apart from Male 0 and Female 1.
	/// </summary>
	None = -1,
	Male = 0,
	Female = 1
}
