/// <summary>
/// One equipment row; name and desc are translated on read, and GetFirePower caches the firepower
/// matching its type.
/// </summary>
public class cfg_equip
{
    string _name;
    string _desc;
    public int firePower;

    /// <summary>
    /// 装备ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 装备类型
    /// </summary>
    public EquipType type { get; set; }

    /// <summary>
    /// 装备模型
    /// </summary>
    public int model { get; set; }

    /// <summary>
    /// 装备名称
    /// </summary>
    public string name 
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    /// <summary>
    /// 装备描述
    /// </summary>
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    /// <summary>
    /// 装备品质
    /// </summary>
    public int qua { get; set; }
    
    /// <summary>
    /// 装备星级
    /// </summary>
    public int star { get; set; }

    /// <summary>
    /// 主炮火力
    /// </summary>
    public int cannon { get; set; }
    /// <summary>
    /// 激光火力
    /// </summary>
    public int laser { get; set; }
    /// <summary>
    /// 飞弹火力
    /// </summary>
    public int missile { get; set; }
    /// <summary>
    /// 飞机火力
    /// </summary>
    public int plane { get; set; }
    /// <summary>
    /// 装甲
    /// </summary>
    public int armor { get; set; }
    /// <summary>
    /// 护盾
    /// </summary>
    public int shield { get; set; }
    /// <summary>
    /// 对空
    /// </summary>
    public int anti_aircraft { get; set; }
    /// <summary>
    /// 血量
    /// </summary>
    public int hp { get; set; }

    /// <summary>
    /// 升级装备需要的材料
    /// </summary>
    public string needitem { get; set; }
    /// <summary>
    /// 装备的icon
    /// </summary>
    public string icon { get; set; }
    /// <summary>
    /// 装备的icon 遮挡图标
    /// </summary>
    public string icon2 { get; set; }

    /// <summary>
    /// Picks the firepower column matching type and caches it in firePower. A Cannon item with
    /// cannon 120 returns 120 and keeps it for later calls.
    /// </summary>
    public int GetFirePower()
    {
        // Zero counts as not computed, so a matching column of 0 is looked up again on every call.
        if (firePower != 0)
        {
            return firePower;
        }
        switch (type)
        {
            case EquipType.Cannon:
                firePower = cannon;
                return cannon;
            case EquipType.Laser:
                firePower = laser;
                return laser;
            case EquipType.Missile:
                firePower = missile;
                return missile;
            case EquipType.Plane:
                firePower = plane;
                return plane;
            // Types other than the four weapon types return 0 and leave the cache unchanged.
            default:
                return 0;
        }
    }
}
