/// <summary>
/// Currencies as item ids.
/// </summary>
public enum AssetType
{
    Metal = ItemId.Metal,
    Crystal = ItemId.Crystal,
    Energy = ItemId.Energy,
    Gold = ItemId.Gold,
}
