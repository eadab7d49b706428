using System;

/// <summary>
/// One equipment owned by the player (ue_id), its config (id = cfg_equip id, e_id = slot type, model = level) and the ship wearing it.
/// </summary>
[Serializable]
public class P_ShipEquip
{
    public int ue_id;           // 玩家装备唯一id
    public int id;              // cfg_equip id
    public EquipType e_id;      // 装备类型
    public int model;           // 等级
    public int star;            // 星级
    public int uship_id;        // 装备在哪艘船上, 0 = 未装备
    public int uship_slot;      // 船上的槽位

    /// <summary>
    /// A placeholder entry the server sends for "no equipment".
    /// </summary>
    public bool IsEmpty()
    {
        return ue_id == 0 && id == 0;
    }
}
