/// <summary>
/// Shares its first three names with QuickGetPropType, but None is 3 here, not 4.
/// </summary>
public enum QuickGuideType
{
	Drawing,

	Material,

	Blueprint,

	None
}
