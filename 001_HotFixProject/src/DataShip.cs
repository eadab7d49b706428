using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ship config: player ships (cfg_battle_ship), NPC/monster ships, ship levels, qualities, traits and per-type fight baselines.
/// </summary>
public class DataShip
{
    public Dictionary<int, cfg_battle_ship> PlayerData = new Dictionary<int, cfg_battle_ship>();
    public Dictionary<int, cfg_ship_qua> ShipQuaData = new Dictionary<int, cfg_ship_qua>();
    public Dictionary<int, cfg_fight> ShipFight = new Dictionary<int, cfg_fight>();
    /// <summary>
    /// Item id of a ship's drawing → ship id.
    /// </summary>
    public Dictionary<int, int> ItemRefShip = new Dictionary<int, int>();
    /// <summary>
    /// Ship exp books, in the order of the upgrade dialog's boxes.
    /// </summary>
    public List<int> ShipExpBookId = new List<int> { 14007, 14008, 14009 };
    public int MAX_LEVEL { get; private set; }

    Dictionary<int, cfg_dungeon_monst> _dungeonMonst = new Dictionary<int, cfg_dungeon_monst>();
    Dictionary<int, cfg_monst> _monst = new Dictionary<int, cfg_monst>();
    Dictionary<int, cfg_special_monst> _specialMonst = new Dictionary<int, cfg_special_monst>();
    Dictionary<int, cfg_monst_yard> _monstYard = new Dictionary<int, cfg_monst_yard>();
    Dictionary<int, cfg_ship_trait> _trait = new Dictionary<int, cfg_ship_trait>();
    // ship type → level → exp needed to reach that level
    readonly Dictionary<int, Dictionary<int, int>> _lvExp = new Dictionary<int, Dictionary<int, int>>();
    // ship id → slots in unlock order: (position, equipment type)
    readonly Dictionary<int, List<int[]>> _equipSlots = new Dictionary<int, List<int[]>>();

    // 1-炮艇 2-导弹驱逐 3-集群战机 4-隐形轰炸机 5-航母
    static readonly string[] TypeNames = { "", "炮艇", "导弹驱逐", "集群战机", "隐形轰炸机", "航母" };
    // 1-普通 2-精良 3-稀有 4-史诗 5-传说 (as the parts and drawings of each quality are named)
    static readonly string[] QuaNames = { "", "普通", "精良", "稀有", "史诗", "传说" };

    public void Init(Dictionary<int, cfg_battle_ship> player, List<cfg_lv_ship> lvShip, Dictionary<int, cfg_dungeon_monst> dungeonMonst,
        Dictionary<int, cfg_monst> monst, Dictionary<int, cfg_special_monst> specialMonst, Dictionary<int, cfg_monst_yard> monstYard,
        Dictionary<int, cfg_ship_qua> qua, Dictionary<int, cfg_ship_trait> trait, Dictionary<int, cfg_fight> fight)
    {
        PlayerData = player;
        _dungeonMonst = dungeonMonst;
        _monst = monst;
        _specialMonst = specialMonst;
        _monstYard = monstYard;
        ShipQuaData = qua;
        _trait = trait;
        ShipFight = fight;

        ItemRefShip.Clear();
        _equipSlots.Clear();
        foreach (var ship in player.Values)
        {
            if (ship.itemid != 0) ItemRefShip[ship.itemid] = ship.ship_id;
        }

        _lvExp.Clear();
        MAX_LEVEL = 0;
        foreach (var row in lvShip)
        {
            Dictionary<int, int> byLv;
            if (!_lvExp.TryGetValue(row.ship_type, out byLv))
            {
                byLv = new Dictionary<int, int>();
                _lvExp.Add(row.ship_type, byLv);
            }
            byLv[row.lv] = row.exp;
            if (row.lv > MAX_LEVEL) MAX_LEVEL = row.lv;
        }
    }

    /// <summary>
    /// Attribute names as the tech clone panel shows them.
    /// </summary>
    public Dictionary<ShipAttributeType, string> ShipAttributeName
    {
        get
        {
            return new Dictionary<ShipAttributeType, string>
            {
                { ShipAttributeType.Laser, Lang.Get("火力") },
                { ShipAttributeType.AirCraft, Lang.Get("导弹伤害") },
                { ShipAttributeType.Shield, Lang.Get("护盾") },
                { ShipAttributeType.AntiAir, Lang.Get("护甲") },
                { ShipAttributeType.Hp, Lang.Get("血量") },
            };
        }
    }

    /// <summary>
    /// Short tag of each ship type (index = type).
    /// </summary>
    public List<string> ShipTypeTag
    {
        get
        {
            var list = new List<string>();
            for (int i = 0; i < TypeNames.Length; i++)
            {
                list.Add(i == 0 ? "" : "[" + Lang.Get(TypeNames[i]) + "]");
            }
            return list;
        }
    }

    public bool IsPlayerShip(int shipId)
    {
        return PlayerData.ContainsKey(shipId);
    }

    /// <summary>
    /// Throws for an unknown player ship id.
    /// </summary>
    public cfg_battle_ship GetPlayerShipData(int shipId)
    {
        cfg_battle_ship data;
        if (!PlayerData.TryGetValue(shipId, out data))
        {
            throw new KeyNotFoundException("can't find cfg_battle_ship, ship_id = " + shipId);
        }
        return data;
    }

    /// <summary>
    /// Any ship by id: player ships first, then dungeon, world, special monsters and port guards; null when unknown.
    /// </summary>
    public cfg_ship_base GetShipBaseData(int shipId)
    {
        if (PlayerData.ContainsKey(shipId)) return PlayerData[shipId];
        if (_dungeonMonst.ContainsKey(shipId)) return _dungeonMonst[shipId];
        if (_monst.ContainsKey(shipId)) return _monst[shipId];
        if (_specialMonst.ContainsKey(shipId)) return _specialMonst[shipId];
        if (_monstYard.ContainsKey(shipId)) return _monstYard[shipId];
        return null;
    }

    cfg_ship_base BaseOrThrow(int shipId)
    {
        var data = GetShipBaseData(shipId);
        if (data == null)
        {
            throw new KeyNotFoundException("can't find ship config, ship_id = " + shipId);
        }
        return data;
    }

    public string GetShipName(int shipId)
    {
        return BaseOrThrow(shipId).name;
    }

    public string GetShipDesc(int shipId)
    {
        return GetPlayerShipData(shipId).desc;
    }

    public int GetShipType(int shipId)
    {
        return BaseOrThrow(shipId).type;
    }

    public int GetShipStarLv(int shipId)
    {
        return BaseOrThrow(shipId).star_lv;
    }

    public int GetShipQua(int shipId)
    {
        var data = BaseOrThrow(shipId);
        if (data is cfg_battle_ship) return ((cfg_battle_ship)data).qua;
        if (data is cfg_npc_ship) return ((cfg_npc_ship)data).qua;
        return 1;
    }

    public int GetShipScore(int shipId)
    {
        cfg_battle_ship data;
        return PlayerData.TryGetValue(shipId, out data) ? data.score : 0;
    }

    public string GetShipTypeNameByType(int type)
    {
        return type > 0 && type < TypeNames.Length ? Lang.Get(TypeNames[type]) : "";
    }

    public string GetShipTypeName(int shipId)
    {
        return GetShipTypeNameByType(GetShipType(shipId));
    }

    /// <summary>
    /// The quality's name in its colour.
    /// </summary>
    public string GetShipQuaColor(int qua)
    {
        return string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetQuaColorText(qua), Lang.Get(QuaNames[qua]));
    }

    public Sprite GetShipQuaIcon(int qua)
    {
        return SpriteConfig.GetQuaIcon(qua);
    }

    /// <summary>
    /// Icon of a ship at a star level: "ShipIcon/{display}_{star}".
    /// </summary>
    public Sprite GetShipIcon(int shipId, int starLv)
    {
        return GetShipIconByString(BaseOrThrow(shipId).display + "_" + starLv);
    }

    public Sprite GetShipIconByString(string icon)
    {
        return AssetBundleLoader.Load<Sprite>("ShipIcon/" + icon);
    }

    public Sprite GetShipTypeIcon(int type, bool selected)
    {
        return AssetBundleLoader.Load<Sprite>(string.Format("ShipType/type_{0}_{1}", type, selected ? 1 : 0));
    }

    public GameObject GetShipObject4Show(int shipId)
    {
        return GetShipObject4Show(shipId, false);
    }

    /// <summary>
    /// A new model of the ship ("Ship/{display}"); forUI puts it on the UI layer.
    /// </summary>
    public GameObject GetShipObject4Show(int shipId, bool forUI)
    {
        var go = AssetBundleLoader.LoadInstance<GameObject>("Ship/" + BaseOrThrow(shipId).display);
        if (go != null && forUI)
        {
            go.SetLayerToChildren(LayerMask.NameToLayer("UI"));
        }
        return go;
    }

    public Data.cfg_ship_trait GetShipTrait(int traitId)
    {
        cfg_ship_trait data;
        if (!_trait.TryGetValue(traitId, out data))
        {
            throw new KeyNotFoundException("can't find cfg_ship_trait, id = " + traitId);
        }
        return data;
    }

    /// <summary>
    /// Exp needed to reach level lv for a ship type (0 when not configured).
    /// </summary>
    public int GetShipLvUpExp(int shipType, int lv)
    {
        Dictionary<int, int> byLv;
        int exp;
        if (_lvExp.TryGetValue(shipType, out byLv) && byLv.TryGetValue(lv, out exp))
        {
            return exp;
        }
        return 0;
    }

    /// <summary>
    /// Drawings needed to raise the ship from starLv to the next star (step_item_num_set is "n|n|..." by star level); 0 at the top.
    /// </summary>
    public int GetNextLvPickNum(int shipId, int starLv)
    {
        string set = GetPlayerShipData(shipId).step_item_num_set;
        if (string.IsNullOrEmpty(set)) return 0;
        string[] nums = set.Split('|');
        return starLv >= 0 && starLv < nums.Length ? int.Parse(nums[starLv]) : 0;
    }

    // equip_slot_type: "pos|type,pos|type,..." — slot i (1-based) is entry i-1, and slots unlock in this order.
    List<int[]> EquipSlots(int shipId)
    {
        List<int[]> slots;
        if (!_equipSlots.TryGetValue(shipId, out slots))
        {
            slots = new List<int[]>();
            foreach (var slot in GlobalUtils.ParseItem(GetPlayerShipData(shipId).equip_slot_type))
            {
                slots.Add(new[] { slot.id, slot.count });
            }
            _equipSlots[shipId] = slots;
        }
        return slots;
    }

    /// <summary>
    /// Equipment positions of the ship in the order they unlock (a new list each call).
    /// </summary>
    public List<int> GetEquipPosUnlockOrder(int shipId)
    {
        var list = new List<int>();
        foreach (var s in EquipSlots(shipId)) list.Add(s[0]);
        return list;
    }

    public int GetEquipPos(int shipId, int slot)
    {
        var slots = EquipSlots(shipId);
        return slot >= 1 && slot <= slots.Count ? slots[slot - 1][0] : -1;
    }

    public int GetEquipSlot(int shipId, int pos)
    {
        var slots = EquipSlots(shipId);
        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[i][0] == pos) return i + 1;
        }
        return -1;
    }

    public EquipType GetEquipType(int shipId, int pos)
    {
        foreach (var s in EquipSlots(shipId))
        {
            if (s[0] == pos) return (EquipType)s[1];
        }
        return EquipType.Undefined;
    }

    /// <summary>
    /// 1-based place of each ship by weight, heaviest first (equal weights keep their order).
    /// </summary>
    public int[] SortOrder(List<int> weights)
    {
        var index = new List<int>();
        for (int i = 0; i < weights.Count; i++) index.Add(i);
        index.Sort((a, b) => weights[a] != weights[b] ? weights[b].CompareTo(weights[a]) : a.CompareTo(b));
        var rank = new int[weights.Count];
        for (int i = 0; i < index.Count; i++) rank[index[i]] = i + 1;
        return rank;
    }

    /// <summary>
    /// A level-1 ship as configured (for showing ships the player doesn't own).
    /// </summary>
    public P_ShipInfo ToShipInfo(int shipId)
    {
        cfg_battle_ship cfg = GetPlayerShipData(shipId);
        var info = new P_ShipInfo();
        info.ship_id = shipId;
        info.ship_lv = 1;
        info.type = cfg.type;
        info.qua = cfg.qua;
        info.star_lv = cfg.star_lv;
        info.hit = cfg.hit;
        info.miss = cfg.miss;
        info.atk_interval = cfg.atk_interval;
        // stat_mod: cannon|laser|missile|plane|shield|anti_aircraft|hp of the ship itself
        string[] stat = cfg.stat_mod.Split('|');
        info.cannon = int.Parse(stat[0]);
        info.laser = int.Parse(stat[1]);
        info.missile = int.Parse(stat[2]);
        info.plane = int.Parse(stat[3]);
        info.shield = int.Parse(stat[4]);
        info.anti_aircraft = int.Parse(stat[5]);
        info.hp = int.Parse(stat[6]);
        info.hp_max = info.hp;
        info.firePower = info.GetFirePower();
        return info;
    }
}
