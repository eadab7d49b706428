/*
 * Monthly privilege config keyed by id, with lookups that return null or 0 instead of throwing
 * when Init has not run or the id is missing. Names and icons come from the item table through the
 * row's item id, where a missing item still throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataMonthPrivilege
{
    public Dictionary<int, cfg_month_privilege> _data { get; private set; }

    public void Init(Dictionary<int, cfg_month_privilege> data)
    {
        _data = data;
    }

    public cfg_month_privilege GetPrivilegeById(int id)
    {
        if (_data == null) return null;
        if (_data.ContainsKey(id)) return _data[id];
        return null;
    }

    public int GetPrivilegeCount()
    {
        if(_data == null) return 0;
        return _data.Count;
    }

    public string GetPrivilegeContentById(int id)
    {
        cfg_month_privilege data = GetPrivilegeById(id);
        if (data != null)
        {
            // Localizes the privilege row's own name, whereas GetPrivilegeNameById returns the
            // linked item's name.
            return Lang.Get(GetPrivilegeById(id).name);
        }
        return null;
    }

    public string GetPrivilegeNameById(int id)
    {
        cfg_month_privilege data = GetPrivilegeById(id);
        if (data != null)
        {
            return Cfg.Item.GetItemName(data.item);
        }
        return null;
    }

    public Sprite GetPrivilegeIconById(int id)
    {
        cfg_month_privilege data = GetPrivilegeById(id);
        if (data != null)
        {
            return Cfg.Item.GetItemIcon(data.item);
        }
        return null;
    }
}
