using System;

/// <summary>
/// 氪晶 (gold, item 10) as an item: adds to the player's gold, and checks that enough is held.
/// </summary>
public class ItemGold : IItemBase, IItemCheckable
{
    private readonly int _count;

    public ItemGold(int count)
    {
        _count = count;
    }

    public void AddSelf()
    {
        Uinfo.Instance.Player.AddGold(_count);
    }

    public void AddSelfWithoutBroadCast()
    {
        Uinfo.Instance.Player.AddGoldWithoutBroadCast(_count);
    }

    public void ReduceSelf()
    {
        Uinfo.Instance.Player.AddGold(-_count);
    }

    /// <summary>
    /// True when the player has at least the amount; otherwise offers to recharge and returns false.
    /// </summary>
    public bool CheckWithFalseHandle(Action callback = null)
    {
        if (Uinfo.Instance.Player.Info.ugold >= _count)
            return true;
        DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Kr, callback);
        return false;
    }
}
