/// <summary>
/// Explicit values 1 to 4, with None last at 4, so the default 0 is not a named member.
/// </summary>
public enum WashAttr
{
	Fire = 1,

	Shield = 2,

	Hpmax = 3,

	None = 4
}
