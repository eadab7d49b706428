using System.Collections.Generic;

/// <summary>
/// Ship tech clones (cfg_ship_tech_clone): per ship, kinds (type) of upgrade pictures with stages (pro_id).
/// </summary>
public class DataTechClone
{
    readonly Dictionary<string, cfg_ship_tech_clone> _byId = new Dictionary<string, cfg_ship_tech_clone>();
    readonly Dictionary<int, List<cfg_ship_tech_clone>> _byShip = new Dictionary<int, List<cfg_ship_tech_clone>>();

    public void Init(List<cfg_ship_tech_clone> data)
    {
        _byId.Clear();
        _byShip.Clear();
        foreach (var c in data)
        {
            _byId[c.id] = c;
            List<cfg_ship_tech_clone> list;
            if (!_byShip.TryGetValue(c.ship_id, out list))
            {
                list = new List<cfg_ship_tech_clone>();
                _byShip.Add(c.ship_id, list);
            }
            list.Add(c);
        }
        foreach (var list in _byShip.Values)
        {
            list.Sort((a, b) => a.type != b.type ? a.type.CompareTo(b.type) : a.pro_id.CompareTo(b.pro_id));
        }
    }

    /// <summary>
    /// Throws for an unknown id.
    /// </summary>
    public cfg_ship_tech_clone GetShipTechClone(string id)
    {
        cfg_ship_tech_clone c;
        if (!_byId.TryGetValue(id, out c))
        {
            throw new KeyNotFoundException("can't find cfg_ship_tech_clone, id = " + id);
        }
        return c;
    }

    /// <summary>
    /// Stage proId of kind type for a ship; null when the ship has no such stage.
    /// </summary>
    public cfg_ship_tech_clone GetShipTechClone(int shipId, int type, int proId)
    {
        List<cfg_ship_tech_clone> list;
        if (_byShip.TryGetValue(shipId, out list))
        {
            foreach (var c in list)
            {
                if (c.type == type && c.pro_id == proId) return c;
            }
        }
        return null;
    }

    /// <summary>
    /// All clones of a ship by id (a new dictionary over the shared rows).
    /// </summary>
    public Dictionary<string, cfg_ship_tech_clone> GetShipTeches(int shipId)
    {
        var dict = new Dictionary<string, cfg_ship_tech_clone>();
        List<cfg_ship_tech_clone> list;
        if (_byShip.TryGetValue(shipId, out list))
        {
            foreach (var c in list) dict[c.id] = c;
        }
        return dict;
    }

    /// <summary>
    /// The stages of one kind for a ship, by pro_id.
    /// </summary>
    public List<cfg_ship_tech_clone> GetShipTeches(int shipId, int type)
    {
        var result = new List<cfg_ship_tech_clone>();
        List<cfg_ship_tech_clone> list;
        if (_byShip.TryGetValue(shipId, out list))
        {
            foreach (var c in list)
            {
                if (c.type == type) result.Add(c);
            }
        }
        return result;
    }

    /// <summary>
    /// One stage per kind to show: the stage after the highest activated one, or the highest activated when none follows
    /// (the first stage when none is activated).
    /// </summary>
    public Dictionary<string, cfg_ship_tech_clone> GetShowShipTeches(int shipId, Dictionary<string, cfg_ship_tech_clone> clones)
    {
        var byType = new Dictionary<int, List<cfg_ship_tech_clone>>();
        foreach (var c in clones.Values)
        {
            List<cfg_ship_tech_clone> list;
            if (!byType.TryGetValue(c.type, out list))
            {
                list = new List<cfg_ship_tech_clone>();
                byType.Add(c.type, list);
            }
            list.Add(c);
        }
        var show = new Dictionary<string, cfg_ship_tech_clone>();
        foreach (var list in byType.Values)
        {
            list.Sort((a, b) => a.pro_id.CompareTo(b.pro_id));
            int lastActive = -1;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].state == TechCloneStateType.Actived) lastActive = i;
            }
            var pick = lastActive + 1 < list.Count ? list[lastActive + 1] : list[lastActive];
            show[pick.id] = pick;
        }
        return show;
    }
}
