using System;

/// <summary>
/// 自动建造: the paid auto-build, which keeps upgrading buildings while it is open and has uses left.
/// </summary>
[Serializable]
public class AutoBuilding : UniqueModule
{
    /// <summary>
    /// Reply of the auto-build calls.
    /// </summary>
    public class P_AutoBuilding
    {
        public int left_count;
        public int max_count;
        public bool is_open;
    }

    public const int Price = 100;

    private P_AutoBuilding _info = new P_AutoBuilding();

    public int GetLeftCount()
    {
        return _info.left_count;
    }

    public int GetMaxCount()
    {
        return _info.max_count;
    }

    public bool IsOpen()
    {
        return _info.is_open;
    }

    private void OnReply(P_AutoBuilding data, Action callback)
    {
        _info = data ?? new P_AutoBuilding();
        EventCenter.Instance.UpdateAutoBuilding.Broadcast();
        if (callback != null)
            callback();
    }

    public void Refresh(Action callback = null)
    {
        Rpc.Send<P_AutoBuilding>("getAutoBuildingInfo", null, data => OnReply(data, callback));
    }

    /// <summary>
    /// Buys the auto-build for gold (Price); callers check the gold first.
    /// </summary>
    public void RequestBuyAutoBuilding()
    {
        Rpc.SendWithTouchBlocking<P_AutoBuilding>("buyAutoBuilding", null, data =>
        {
            Uinfo.Instance.Player.AddGold(-Price);
            OnReply(data, null);
        });
    }

    /// <summary>
    /// Opens it; the server may start an upgrade at once, so the building teams are re-read.
    /// </summary>
    public void RequestStartAutoBuilding()
    {
        Rpc.SendWithTouchBlocking<P_AutoBuilding>("startAutoBuilding", null, data =>
        {
            OnReply(data, null);
            Uinfo.Instance.BuildingTeam.Refresh(null);
        });
    }

    public void RequestCloseAutoBuilding()
    {
        Rpc.SendWithTouchBlocking<P_AutoBuilding>("closeAutoBuilding", null, data => OnReply(data, null));
    }
}
