/// <summary>
/// How an item is used from the bag (cfg_item.usage).
/// </summary>
public enum ItemUsage
{
    None = 0,
    Normal = 1,
}
