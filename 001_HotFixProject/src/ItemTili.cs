using System;

/// <summary>
/// 行动力 (stamina, item 13) as an item: adds to the player's stamina, and checks that enough is held.
/// </summary>
public class ItemTili : IItemBase, IItemCheckable
{
    private readonly int _count;

    public ItemTili(int count)
    {
        _count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Player.AddTili(_count);
    }

    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Player.AddTiliWithoutBroadCast(_count);
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Player.AddTili(-_count);
    }

    /// <summary>
    /// True when the player has the stamina; otherwise offers to buy stamina and returns false.
    /// </summary>
    public bool CheckWithFalseHandle(Action callback = null)
    {
        if (Uinfo.Instance.Player.Info.u_tili >= _count)
            return true;
        Uinfo.Instance.Player.TryBuyTili(callback, _count);
        return false;
    }
}
