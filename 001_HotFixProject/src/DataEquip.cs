using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Equipment config (cfg_equip: one row per type and level "model") and the ship-level unlock of equipment slots (cfg_equip_slot).
/// </summary>
public class DataEquip
{
    readonly Dictionary<int, cfg_equip> _byId = new Dictionary<int, cfg_equip>();
    readonly Dictionary<EquipType, Dictionary<int, cfg_equip>> _byType = new Dictionary<EquipType, Dictionary<int, cfg_equip>>();

    /// <summary>
    /// Slot unlock rows in unlock order; entry n is the (n+1)-th slot to open.
    /// </summary>
    public List<cfg_equip_slot> SlotData { get; private set; }

    public int MaxEquipQua { get; private set; }

    public DataEquip()
    {
        SlotData = new List<cfg_equip_slot>();
    }

    public void Init(List<cfg_equip> equips, List<cfg_equip_slot> slots)
    {
        _byId.Clear();
        _byType.Clear();
        MaxEquipQua = 0;
        foreach (var e in equips)
        {
            _byId[e.id] = e;
            Dictionary<int, cfg_equip> byModel;
            if (!_byType.TryGetValue(e.type, out byModel))
            {
                byModel = new Dictionary<int, cfg_equip>();
                _byType.Add(e.type, byModel);
            }
            byModel[e.model] = e;
            if (e.qua > MaxEquipQua) MaxEquipQua = e.qua;
        }
        SlotData = new List<cfg_equip_slot>(slots);
        SlotData.Sort((a, b) => a.lv != b.lv ? a.lv.CompareTo(b.lv) : a.equip_index.CompareTo(b.equip_index));
    }

    /// <summary>
    /// Throws for an unknown id.
    /// </summary>
    public cfg_equip GetEquipData(int id)
    {
        cfg_equip data;
        if (!_byId.TryGetValue(id, out data))
        {
            throw new KeyNotFoundException("can't find cfg_equip, id = " + id);
        }
        return data;
    }

    /// <summary>
    /// Row of a type at a level; null when not configured.
    /// </summary>
    public cfg_equip GetEquipData(EquipType type, int model)
    {
        Dictionary<int, cfg_equip> byModel;
        cfg_equip data;
        if (_byType.TryGetValue(type, out byModel) && byModel.TryGetValue(model, out data))
        {
            return data;
        }
        return null;
    }

    cfg_equip Need(EquipType type, int model)
    {
        var data = GetEquipData(type, model);
        if (data == null)
        {
            throw new KeyNotFoundException("can't find cfg_equip, type = " + type + " model = " + model);
        }
        return data;
    }

    /// <summary>
    /// The next level of the same type; null at the top.
    /// </summary>
    public cfg_equip GetNextEquipData(cfg_equip data)
    {
        return GetEquipData(data.type, data.model + 1);
    }

    public string GetEquipName(cfg_equip data)
    {
        return data.name;
    }

    public string GetEquipName(EquipType type, int model)
    {
        return Need(type, model).name;
    }

    public int GetEquipQua(int id)
    {
        return GetEquipData(id).qua;
    }

    public int GetEquipQua(EquipType type, int model)
    {
        return Need(type, model).qua;
    }

    public Sprite GetEquipQuaIcon(int qua)
    {
        return SpriteConfig.GetQuaIcon(qua);
    }

    public Sprite GetEquipIcon(int id)
    {
        return AssetBundleLoader.Load<Sprite>("Equip/" + GetEquipData(id).icon);
    }

    public Sprite GetEquipIcon(EquipType type, int model)
    {
        return AssetBundleLoader.Load<Sprite>("Equip/" + Need(type, model).icon);
    }

    public Sprite GetEquipIconTransparent(EquipType type, int model)
    {
        return AssetBundleLoader.Load<Sprite>("Equip/" + Need(type, model).icon2);
    }

    /// <summary>
    /// What the equipment adds: its main value (firepower or hp) and, for shields, shield and anti-aircraft.
    /// </summary>
    public EquipAddValues GetEquipPower(cfg_equip data)
    {
        var v = new EquipAddValues();
        v.type = data.type;
        v.shield = data.shield;
        v.anti_aircraft = data.anti_aircraft;
        v.hp = data.hp;
        v.singleValue = data.type == EquipType.Hp ? data.hp : data.type == EquipType.Shield ? data.shield : data.GetFirePower();
        return v;
    }

    public EquipAddValues GetEquipPower(EquipType type, int model)
    {
        return GetEquipPower(Need(type, model));
    }

    static string AttributeName(EquipType type)
    {
        switch (type)
        {
            case EquipType.Cannon: return Lang.Get("火炮");
            case EquipType.Missile: return Lang.Get("导弹");
            case EquipType.Laser: return Lang.Get("激光");
            case EquipType.Plane: return Lang.Get("飞机");
            case EquipType.Shield: return Lang.Get("护盾");
            case EquipType.Hp: return Lang.Get("血量");
            default: return "";
        }
    }

    /// <summary>
    /// "name value" lines of the equipment's attributes, values coloured (color = "rrggbbaa"); shields show anti-aircraft then shield.
    /// </summary>
    public string GetEquipTypeName(EquipAddValues values, string color)
    {
        if (values.type == EquipType.Shield)
        {
            return string.Format("{0} <color=#{2}>{1}</color>\n{3} <color=#{2}>{4}</color>",
                Lang.Get("防空"), values.anti_aircraft, color, Lang.Get("护盾"), values.shield);
        }
        return string.Format("{0} <color=#{2}>{1}</color>", AttributeName(values.type), values.singleValue, color);
    }

    /// <summary>
    /// Attribute text of a newly got equipment: "name +value" lines.
    /// </summary>
    public string GetNewEquipTypeName(EquipAddValues values)
    {
        if (values.type == EquipType.Shield)
        {
            return string.Format("{0} +{1}\n{2} +{3}", Lang.Get("防空"), values.anti_aircraft, Lang.Get("护盾"), values.shield);
        }
        return string.Format("{0} +{1}", AttributeName(values.type), values.singleValue);
    }

    /// <summary>
    /// Slots open at a ship level.
    /// </summary>
    public int UnlockEquipSlotNum(int shipLv)
    {
        int n = 0;
        foreach (var s in SlotData)
        {
            if (s.lv <= shipLv) n++;
        }
        return n;
    }

    /// <summary>
    /// True when a next level exists and the bag holds everything the upgrade needs (needitem "id|count,...").
    /// </summary>
    public bool IsLvUpEnough(EquipType type, int model)
    {
        var cur = GetEquipData(type, model);
        if (cur == null || GetEquipData(type, model + 1) == null || string.IsNullOrEmpty(cur.needitem))
        {
            return false;
        }
        foreach (var item in GlobalUtils.ParseItem(cur.needitem))
        {
            if (Uinfo.Instance.Bag.GetItemCount(item.id) < item.count)
            {
                return false;
            }
        }
        return true;
    }
}
