/// <summary>
/// Three grid effect kinds with implicit values FLASH=0, VICTORY=1 and PROTECT=2.
/// </summary>
public enum GRID_EFFECT
{
	FLASH,

	VICTORY,

	PROTECT
}
