using System.Collections.Generic;

/// <summary>
/// Ship tech clone (upgrade picture) row: stage pro_id of kind type for ship_id; state, done and finish are worked out by ShipYardInfo.
/// </summary>
public class cfg_ship_tech_clone
{
    public string id { get; set; }
    public int ship_id { get; set; }
    public int type { get; set; }
    public int pro_id { get; set; }
    string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }
    public string condition { get; set; }    // "类型|参数|数量,..."
    public int need_upstar { get; set; }
    public int laser { get; set; }
    public int aircraft { get; set; }
    public int shield { get; set; }
    public int anti_air { get; set; }
    public int hp { get; set; }

public TechCloneStateType state { get; set; }
public int done { get; set; }
public int finish { get; set; }

/// <summary>
/// The attributes this stage raises, with their bonus (zero columns left out; a fresh dictionary each call).
/// </summary>
public Dictionary<ShipAttributeType, int> GetAttri()
{
    var all = new Dictionary<ShipAttributeType, int>
    {
        { ShipAttributeType.Laser, laser },
        { ShipAttributeType.AirCraft, aircraft },
        { ShipAttributeType.Shield, shield },
        { ShipAttributeType.AntiAir, anti_air },
        { ShipAttributeType.Hp, hp },
    };
    var ret = new Dictionary<ShipAttributeType, int>();
    foreach (var kv in all) if (kv.Value != 0) ret.Add(kv.Key, kv.Value);
    return ret;
}
}
