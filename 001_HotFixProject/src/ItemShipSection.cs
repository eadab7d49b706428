using System;

/// <summary>
/// 舰船部件 (ship sections, item 34, kept in the bag), spent when searching for ships.
/// </summary>
public class ItemShipSection : IItemBase, IItemCheckable
{
    private readonly int _count;

    public ItemShipSection(int count)
    {
        _count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Bag.AddItem(ItemId.ShipSection, _count);
        EventCenter.Instance.RefreshShipSection.Broadcast();
    }

    /// <summary>
    /// Without the bag's item broadcast; the parts count on the stage map (RefreshShipSection) still follows.
    /// </summary>
    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Bag.AddItem(ItemId.ShipSection, _count, false);
        EventCenter.Instance.RefreshShipSection.Broadcast();
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Bag.AddItem(ItemId.ShipSection, -_count);
        EventCenter.Instance.RefreshShipSection.Broadcast();
    }

    public bool CheckWithFalseHandle(Action callback = null)
    {
        if (Uinfo.Instance.Bag.GetItemCount(ItemId.ShipSection) >= _count)
            return true;
        DialogManager.Show<_D_JumpConfirm>().DoShipSection(_count - Uinfo.Instance.Bag.GetItemCount(ItemId.ShipSection));
        if (callback != null)
            callback();
        return false;
    }
}
