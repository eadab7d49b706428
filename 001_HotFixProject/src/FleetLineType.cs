/// <summary>
/// Four line kinds, with Undefine first, so the default value 0 means no kind is set.
/// </summary>
public enum FleetLineType
{
	Undefine,

	Friend,

	Hostile,

	Group
}
