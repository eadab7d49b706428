/// <summary>
/// One NPC ship row with fixed combat stats; cfg_dungeon_monst reuses these columns.
/// </summary>
public class cfg_npc_ship : cfg_ship_base
{
    /// <summary>
    /// 品质
    /// </summary>
    public int qua { get; set; }

    /// <summary>
    /// 主炮
    /// </summary>
    public int cannon { get; set; }

    /// <summary>
    /// 激光
    /// </summary>
    public int laser { get; set; }

    /// <summary>
    /// 飞弹
    /// </summary>
    public int missile { get; set; }

    /// <summary>
    /// 飞机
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
    /// 最大血量
    /// </summary>
    public int hp_max { get; set; }

    public int miss { get; set; }

    /// <summary>
    /// Stored as int here, while cfg_battle_ship stores the same name as float.
    /// </summary>
    public int atk_interval { get; set; }

    public int first_atk_ts { get; set; }
}
