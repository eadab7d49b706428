/// <summary>
/// Tabs of the country rank dialog; the value is the tab index.
/// </summary>
public enum _TabType
{
    Attack = 0,
    Battle = 1,
    Building = 2,
}
