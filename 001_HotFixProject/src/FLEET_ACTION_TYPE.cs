/// <summary>
/// Some of the inline comments name a different category from the member they sit beside, so go by
/// the member name and value.
/// </summary>
public enum FLEET_ACTION_TYPE
{
	PIRATE = 0, // Battle，打海盗，没有固定坐标

	PLANET = 1, // Res，这个不是矿点

    PLAYER = 2, // Support，固定坐标，支援，防守，保护

	DEFENSE = 3, // Player

	RES = 4,  // Group，固定坐标，支援，防守，保护

	GRID = 5,
}
