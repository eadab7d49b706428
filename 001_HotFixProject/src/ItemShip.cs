/// <summary>
/// A ship as an item: adding it puts the ship the last reply left in TempInfo into the shipyard.
/// </summary>
public class ItemShip : IItemBase
{
    private readonly int _shipId;
    private readonly int _count;

    public ItemShip(int shipId, int count)
    {
        _shipId = shipId;
        _count = count;
    }

    public void AddSelf()
    {
        for (int i = 0; i < _count; i++)
            Uinfo.Instance.ShipYard.AddShip(_shipId);
    }

    public void AddSelfWithoutBroadCast()
    {
        AddSelf();
    }

    /// <summary>
    /// Adds the ship without opening the new-ship display.
    /// </summary>
    public void AddSelfBlockShowShip()
    {
        for (int i = 0; i < _count; i++)
            Uinfo.Instance.ShipYard.AddShip(_shipId, true);
    }

    public void ReduceSelf()
    {
    }
}
