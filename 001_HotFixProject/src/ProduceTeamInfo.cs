using System;
using System.Collections.Generic;

/// <summary>
/// Production queues of one building (robot factories 21-23, tech center 6, workshop 28).
/// Infos holds the queue entries that are not free (Busy, Wait, Finish), as the server sends them;
/// free queues are counted: GetTotalTeamNum() - Infos.Count.
/// </summary>
[Serializable]
public abstract class ProduceTeamInfo
{
    /// <summary>
    /// Reply of the refresh call: the queue entries, the bought queues and (robot factories) the
    /// bought production-time level.
    /// </summary>
    public class P_TeamInfo
    {
        public List<P_ProduceItem> produce_team;
        public int added_team;
        public int barr_time_lv;
    }

    public int BuildingPos { get; private set; }
    public List<P_ProduceItem> Infos { get; private set; }
    /// <summary>
    /// Queues bought with gold.
    /// </summary>
    public int AddedProduceListNum { get; private set; }
    /// <summary>
    /// Bought production-time level of the robot factories (cfg_lv_barr_upgrade).
    /// </summary>
    public int barr_time_lv { get; private set; }
    /// <summary>
    /// True once the first refresh has arrived; the per-second tick waits for it.
    /// </summary>
    public bool Inited { get; private set; }

    public abstract ProduceType Type { get; }

    protected ProduceTeamInfo(int buildingPos)
    {
        BuildingPos = buildingPos;
        Infos = new List<P_ProduceItem>();
    }

    #region rpc names
    protected abstract string GetRefreshFunctionName();
    protected abstract string GetSpeedupFunctionName();
    protected virtual string GetIncreaseTeamFunctionName()
    {
        return "promoteWorkShopByGold";
    }
    protected virtual string GetHarvestFunctionName()
    {
        return "gainMaterials";
    }
    #endregion

    #region team counts
    /// <summary>
    /// Queues that come with the building, before any is bought.
    /// </summary>
    protected virtual int GetFreeAddedTeamNum()
    {
        return Uinfo.Instance.Building.IsBuildingUnlock(BuildingPos) ? 1 : 0;
    }

    public int GetTotalTeamNum()
    {
        return GetFreeAddedTeamNum() + AddedProduceListNum;
    }

    /// <summary>
    /// Queues with an entry (busy, waiting or finished).
    /// </summary>
    public int GetBusyTeamNum()
    {
        int n = 0;
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used != ProduceState.Free)
                n++;
        }
        return n;
    }

    public int GetFreeTeamNum()
    {
        int n = GetTotalTeamNum() - GetBusyTeamNum();
        return n < 0 ? 0 : n;
    }

    /// <summary>
    /// Queues not producing right now: free ones plus finished ones.
    /// </summary>
    protected int GetNonBusyTeamNum()
    {
        return GetFreeTeamNum() + GetFinishedTeamNum();
    }

    public int GetFinishedTeamNum()
    {
        int n = 0;
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used == ProduceState.Finish)
                n++;
        }
        return n;
    }

    public bool HasFinishedTeam()
    {
        return GetFinishedTeam() != null;
    }

    public P_ProduceItem GetFinishedTeam()
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used == ProduceState.Finish)
                return Infos[i];
        }
        return null;
    }

    /// <summary>
    /// The busy entry that has free speed-up time (other_free) left; null when there is none.
    /// </summary>
    public P_ProduceItem GetOtherSpeedUpTeam()
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            P_ProduceItem p = Infos[i];
            if (p.used == ProduceState.Busy && p.other_free >= 300)
                return p;
        }
        return null;
    }

    public P_ProduceItem FindListItem(int id)
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].id == id)
                return Infos[i];
        }
        return null;
    }

    public int GetLeftTime(int id)
    {
        P_ProduceItem p = FindListItem(id);
        if (p == null || p.left_time < 0)
            return 0;
        return p.left_time;
    }

    public virtual int MaxIncreasedTeamNum
    {
        get { return MaxWorkShopIncreasedTeamNum; }
    }

    public int MaxWorkShopIncreasedTeamNum
    {
        get { return Cfg.RobotFactory.GetMaxTeamIncreaseCount(); }
    }

    public virtual int GetIncreaseTeamPrice()
    {
        return GetWorkShopIncreaseTeamPrice();
    }

    /// <summary>
    /// Gold for the next bought queue, one past those already bought.
    /// </summary>
    public int GetWorkShopIncreaseTeamPrice()
    {
        return Cfg.RobotFactory.GetIncreaseTeamPrice(AddedProduceListNum + 1);
    }
    #endregion

    #region network
    public void Refresh(Action callback = null)
    {
        Rpc.Send<P_TeamInfo>(GetRefreshFunctionName(), Json.ToJsonString(BuildingPos), data =>
        {
            AddedProduceListNum = data.added_team;
            barr_time_lv = data.barr_time_lv;
            OnRefresh(data.produce_team ?? new List<P_ProduceItem>());
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// Takes the new entry list and raises start/finish events for entries whose state changed; an entry
    /// whose countdown the client has ended while the server still has it busy gets a time update.
    /// The first call adopts the list without events.
    /// </summary>
    public void OnRefresh(List<P_ProduceItem> list)
    {
        var infos = new List<P_ProduceItem>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].used != ProduceState.Free)
                infos.Add(list[i]);
        }
        List<P_ProduceItem> old = Infos;
        Infos = infos;
        if (!Inited)
        {
            Inited = true;
            return;
        }
        var eventCenter = EventCenter.Instance;
        for (int i = 0; i < infos.Count; i++)
        {
            P_ProduceItem n = infos[i];
            P_ProduceItem o = old.Find(p => p.id == n.id);
            if (n.used == ProduceState.Busy && o != null && o.used == ProduceState.Finish)
                eventCenter.ProduceTimeUpdate.Broadcast(Type, n);
            else if (n.used == ProduceState.Busy && (o == null || o.used != ProduceState.Busy))
                eventCenter.ProduceStart.Broadcast(Type, n);
            else if (n.used == ProduceState.Finish && (o == null || o.used != ProduceState.Finish))
                eventCenter.ProduceFinish.Broadcast(Type, n);
        }
    }

    public void OnProduceStart(P_ProduceResult data, Action callback)
    {
        if (!string.IsNullOrEmpty(data.cost_items))
            Uinfo.Instance.AddItem(data.cost_items, false);
        P_ProduceItem item = data.produce;
        if (item != null)
        {
            P_ProduceItem old = FindListItem(item.id);
            if (old != null)
                Infos[Infos.IndexOf(old)] = item;
            else
                Infos.Add(item);
            EventCenter.Instance.ProduceStart.Broadcast(Type, item);
        }
        if (callback != null)
            callback();
    }

    public void OnProduceCancel(P_ProduceCancel data, P_ProduceItem info, Action callback)
    {
        P_ProduceItem item = FindListItem(info.id);
        if (item != null)
            Infos.Remove(item);
        if (!string.IsNullOrEmpty(data.get_items))
            Uinfo.Instance.AddItem(data.get_items, true);
        EventCenter.Instance.ProduceCancel.Broadcast(Type, info);
        if (callback != null)
            callback();
    }

    /// <summary>
    /// Harvests one finished entry, or every finished entry when id is 0.
    /// </summary>
    public virtual void Harvest(int id, Action<P_Item[]> callback = null)
    {
        Rpc.SendWithTouchBlocking<P_Harvest>(GetHarvestFunctionName(), Json.ToJsonString(id, BuildingPos), data =>
        {
            P_Item[] items = GlobalUtils.ParseItem(data.get_items);
            if (Type == ProduceType.Mat)
            {
                for (int i = 0; i < items.Length; i++)
                    Uinfo.Instance.AddItem(items[i].id, items[i].count);
            }
            OnHarvest(id, items, callback);
        });
    }

    public virtual void HarvestWithAction(int id, Action callback)
    {
        Harvest(id, items =>
        {
            if (callback != null)
                callback();
        });
    }

    public void OnHarvest(int id, P_Item[] items, Action<P_Item[]> callback)
    {
        RemoveHarvested(id);
        if (callback != null)
            callback(items);
    }

    public void OnHarvest(int id, P_Item[] items, Action callback)
    {
        RemoveHarvested(id);
        if (callback != null)
            callback();
    }

    private void RemoveHarvested(int id)
    {
        for (int i = Infos.Count - 1; i >= 0; i--)
        {
            P_ProduceItem p = Infos[i];
            if ((id == 0 && p.used == ProduceState.Finish) || (id != 0 && p.id == id))
            {
                Infos.RemoveAt(i);
                EventCenter.Instance.Harvest.Broadcast(Type, p);
            }
        }
    }

    /// <summary>
    /// Finishes an entry at once for gold; the gold shown to the player (DataItem.GetGoldConsumeBuyTime)
    /// is taken off locally.
    /// </summary>
    public void Speedup(int id, Action callback = null)
    {
        int gold = DataItem.GetGoldConsumeBuyTime(GetLeftTime(id), Type);
        Rpc.SendWithTouchBlocking<P_ProduceTeamSpeedUp>(GetSpeedupFunctionName(), Json.ToJsonString(id, BuildingPos), data =>
        {
            Uinfo.Instance.Player.AddGold(-gold);
            OnRefresh(data.soldier_team ?? new List<P_ProduceItem>());
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// Uses (has) or buys and uses a speed-up item on an entry; callback gets the seconds saved.
    /// </summary>
    public void SpeedUpByProp(P_ProduceItem info, int itemId, bool has, int speedUpTime, Action<int> callback = null)
    {
        int type = has ? 1 : 2;
        Rpc.SendWithTouchBlocking<P_ProduceTeamSpeedUp>("useAccTimeItem", Json.ToJsonString(itemId, type, BuildingPos, info.id), data =>
        {
            if (has)
                Uinfo.Instance.AddItem(itemId, -1, false);
            else
                Uinfo.Instance.Player.AddGold(-Cfg.ShopItem.GetItemGoldPrice(itemId));
            OnRefresh(data.soldier_team ?? new List<P_ProduceItem>());
            if (callback != null)
                callback(speedUpTime);
        });
    }

    public void IncreaseTeam(Action callback)
    {
        int price = GetIncreaseTeamPrice();
        Rpc.SendWithTouchBlocking<P_None>(GetIncreaseTeamFunctionName(), Json.ToJsonString(BuildingPos), data =>
        {
            Uinfo.Instance.Player.AddGold(-price);
            AddedProduceListNum++;
            if (callback != null)
                callback();
        });
    }
    #endregion

    #region time
    public void UpdatePerSecond(int dt)
    {
        if (UpdateTime(dt))
            Refresh(null);
    }

    /// <summary>
    /// Re-broadcasts the current times without counting down.
    /// </summary>
    public void ExtraUpdateTime()
    {
        UpdateTime(0);
    }

    /// <summary>
    /// Counts busy entries down; an entry reaching zero turns Finish. Returns true when an entry
    /// finished: the refresh that follows brings the next waiting one as the server started it.
    /// </summary>
    private bool UpdateTime(int dt)
    {
        bool finished = false;
        var eventCenter = EventCenter.Instance;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_ProduceItem p = Infos[i];
            if (p.used != ProduceState.Busy)
                continue;
            p.left_time -= dt;
            if (p.left_time <= 0)
            {
                p.left_time = 0;
                p.used = ProduceState.Finish;
                finished = true;
                eventCenter.ProduceFinish.Broadcast(Type, p);
            }
            else
            {
                eventCenter.ProduceTimeUpdate.Broadcast(Type, p);
            }
        }
        return finished;
    }
    #endregion
}
