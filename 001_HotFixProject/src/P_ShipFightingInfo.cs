using System;

/// <summary>
/// One ship of a battle report (per side).
/// </summary>
[Serializable]
public class P_ShipFightingInfo
{
    public int uid;                 // 船主
    public int ship_uuid;           // 本场战斗内的唯一id
    public int ship_id;
    public int ship_lv;
    public int star_lv;
    public int qua;
    public int ship_battle_type;    // 17 = 军港守卫
    public int hp_before;
    public int hp_max;
    public long kill_hp;
    public long battle_add_face;

    /// <summary>
    /// Name shown over the ship in the battle replay.
    /// </summary>
    public string ShipName
    {
        get { return Cfg.Ship.GetShipName(ship_id); }
    }

    /// <summary>
    /// Level of the weapon effects (the ship's quality picks the effect prefab).
    /// </summary>
    public int EffectLevel
    {
        get { return qua < 1 ? 1 : qua; }
    }
}
