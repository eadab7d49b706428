/*
 * Turns an item id and count into an object that either changes the matching player store or
 * supplies display data. CreateItem chooses a wrapper by testing the id against ship, gold,
 * stamina, ship-section, resource, honour and bag rules in a fixed order. Each wrapper's AddSelf
 * and ReduceSelf use the store's broadcasting method, and AddSelfWithoutBroadCast uses its silent
 * form. CreateItemForShow always returns an ItemForShow, which reads ship or item config depending
 * on the id.
 */
using UnityEngine;

/// <summary>
/// Makes the item object for an item id: ships, gold, stamina, ship sections, resources, bag items and
/// honour each change their own store; CreateItemForShow gives the icon/name/quality to display.
/// </summary>
public static class ItemHelper
{
    /// <summary>
    /// The first matching test wins, so the order matters. ItemId.ShipSection is tested before
    /// DataItem.IsBasedOnBag, so ship sections get ItemShipSection, which also broadcasts
    /// RefreshShipSection, rather than a plain BagItem. An id that matches no test yields
    /// UnstoredItem, whose methods do nothing.
    /// </summary>
    public static IItemBase CreateItem(int id, int count)
    {
        if (GLobal.IsShip(id))
        {
            return new ItemShip(id, count);
        }
        if (DataItem.IsGold(id))
        {
            return new ItemGold(count);
        }
        if (id == ItemId.ActionPower)
        {
            return new ItemTili(count);
        }
        if (id == ItemId.ShipSection)
        {
            return new ItemShipSection(count);
        }
        if (DataItem.IsRes(id))
        {
            return new ResItem(DataItem.GetResType(id), count);
        }
        if (id == ItemId.Exploit)
        {
            return new HonorItem(count);
        }
        if (DataItem.IsBasedOnBag(id))
        {
            return new BagItem(id, count);
        }
        return new UnstoredItem();
    }

    public static IItemForShow CreateItemForShow(int id, int count, int rate = 0)
    {
        return new ItemForShow(id, count);
    }

    /// <summary>
    /// Holds an amount of one ResType. ReduceSelf adds the negated count, so a count of 50 takes 50
    /// from that resource.
    /// </summary>
    private class ResItem : IItemBase
    {
        private readonly ResType _type;
        private readonly int _count;

        public ResItem(ResType type, int count)
        {
            _type = type;
            _count = count;
        }

        public void AddSelf()
        {
            Uinfo.Instance.Res.AddRes(_type, _count);
        }

        public void AddSelfWithoutBroadCast()
        {
            Uinfo.Instance.Res.AddResWithoutBroadCast(_type, _count);
        }

        public void ReduceSelf()
        {
            Uinfo.Instance.Res.AddRes(_type, -_count);
        }
    }

    /// <summary>
    /// The last AddItem argument chooses the broadcasting path (true) or the silent one (false).
    /// Reducing passes the negated count with broadcasting on.
    /// </summary>
    private class BagItem : IItemBase
    {
        private readonly int _id;
        private readonly int _count;

        public BagItem(int id, int count)
        {
            _id = id;
            _count = count;
        }

        public void AddSelf()
        {
            Uinfo.Instance.Bag.AddItem(_id, _count, true);
        }

        public void AddSelfWithoutBroadCast()
        {
            Uinfo.Instance.Bag.AddItem(_id, _count, false);
        }

        public void ReduceSelf()
        {
            Uinfo.Instance.Bag.AddItem(_id, -_count, true);
        }
    }

    private class HonorItem : IItemBase
    {
        private readonly int _count;

        public HonorItem(int count)
        {
            _count = count;
        }

        public void AddSelf()
        {
            Uinfo.Instance.Player.AddHonor(_count);
        }

        /// <summary>
        /// The silent path writes the amount straight into Info.uface and does nothing while Info
        /// is null, whereas AddSelf goes through AddHonor.
        /// </summary>
        public void AddSelfWithoutBroadCast()
        {
            if (Uinfo.Instance.Player.Info != null)
            {
                Uinfo.Instance.Player.Info.uface += _count;
            }
        }

        public void ReduceSelf()
        {
            Uinfo.Instance.Player.AddHonor(-_count);
        }
    }

    // ids the client keeps no amount of (experience, times…): the server's data is refetched instead
    private class UnstoredItem : IItemBase
    {
        public void AddSelf()
        {
        }

        public void AddSelfWithoutBroadCast()
        {
        }

        public void ReduceSelf()
        {
        }
    }

    private class ItemForShow : IItemForShow
    {
        private readonly int _id;
        private readonly int _count;

        public ItemForShow(int id, int count)
        {
            _id = id;
            _count = count;
        }

        private bool IsShip
        {
            get { return GLobal.IsShip(_id); }
        }

        /// <summary>
        /// Ship ids read the ship config with icon variant 0, and every other id reads the item
        /// config. Ships have no description, so GetDesc returns an empty string for them.
        /// </summary>
        public Sprite GetIcon()
        {
            return IsShip ? Cfg.Ship.GetShipIcon(_id, 0) : Cfg.Item.GetItemIcon(_id);
        }

        public int GetQua()
        {
            return IsShip ? Cfg.Ship.GetShipQua(_id) : Cfg.Item.GetItemQua(_id);
        }

        public int GetCount()
        {
            return _count;
        }

        public string GetName()
        {
            return IsShip ? Cfg.Ship.GetShipName(_id) : Cfg.Item.GetItemName(_id);
        }

        public string GetDesc()
        {
            return IsShip ? string.Empty : Cfg.Item.GetItemDesc(_id);
        }
    }
}
