using System;
using System.Collections.Generic;

/// <summary>
/// 背包: item counts of the items kept in the bag (DataItem.IsBasedOnBag).
/// </summary>
[Serializable]
public class BagInfo : UniqueModule
{
    public Infos Infos { get; private set; }

    public BagInfo()
    {
        Infos = new Infos();
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<Infos>("getBagInfo", null, data =>
        {
            Infos = data ?? new Infos();
            if (Infos.item == null)
                Infos.item = new List<P_ItemInBag>();
            EventCenter.Instance.UpdatePlayerItem.Broadcast();
            if (callback != null)
                callback();
        });
    }

    public P_ItemInBag GetItem(int itemId)
    {
        List<P_ItemInBag> list = Infos.item;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].itemid == itemId)
                return list[i];
        }
        return null;
    }

    public int GetItemCount(int itemId)
    {
        // Metal, crystal and energy are counted from the resources (research and equipment costs ask the bag for them too).
        if (DataItem.IsRes(itemId))
        {
            long n = Uinfo.Instance.Res.GetResNum(DataItem.GetResType(itemId));
            return (int)System.Math.Min(n, int.MaxValue);
        }
        P_ItemInBag item = GetItem(itemId);
        return item == null ? 0 : item.count;
    }

    /// <summary>
    /// Changes the stored count (count may be negative); an entry that reaches 0 is removed.
    /// </summary>
    public void AddItem(int itemId, int count, bool broadcast = true)
    {
        P_ItemInBag item = GetItem(itemId);
        if (item == null)
        {
            if (count <= 0)
                return;
            item = new P_ItemInBag { itemid = itemId, count = 0 };
            cfg_item data = Cfg.Item.GetItemData(itemId);
            if (data != null)
                item.type = (int)data.type;
            Infos.item.Add(item);
        }
        item.count += count;
        if (item.count <= 0)
            Infos.item.Remove(item);
        if (broadcast)
            EventCenter.Instance.UpdatePlayerItem.Broadcast();
    }

    /// <summary>
    /// Blueprints (drawings) of the given quality that are in the bag.
    /// </summary>
    public List<P_ItemInBag> GetAllKindsGraph(int qua)
    {
        var ret = new List<P_ItemInBag>();
        List<int> ids = Cfg.Item.GetDrawingByQua(qua);
        for (int i = 0; i < ids.Count; i++)
        {
            P_ItemInBag item = GetItem(ids[i]);
            if (item != null && item.count > 0)
                ret.Add(item);
        }
        return ret;
    }

    /// <summary>
    /// Uses count of an item; the server answers with what was spent and what was gained.
    /// </summary>
    public void UseItemInBag(int itemId, int count, Action<P_UseItem> callback = null)
    {
        Rpc.SendWithTouchBlocking<P_UseItem>("useItem", Json.ToJsonString(itemId, count), data =>
        {
            if (string.IsNullOrEmpty(data.cost_items))
                AddItem(itemId, -count);
            else
                Uinfo.Instance.AddItem(data.cost_items, false);
            if (!string.IsNullOrEmpty(data.get_items))
            {
                Uinfo.Instance.AddItem(data.get_items, true);
                MessageManager.Show(Lang.Get("使用成功"));
            }
            if (callback != null)
                callback(data);
        });
    }
}
