/// <summary>
/// One per-ship-type row of combat columns, keyed by ship_type when loaded, so each type must
/// appear only once.
/// </summary>
public class cfg_fight
{
    /// <summary>
    /// 舰娘类型
    /// </summary>
    public int ship_type { get; set; }

    /// <summary>
    /// 主炮
    /// </summary>
    public int cannon { get; set; }

    /// <summary>
    /// 飞弹
    /// </summary>
    public int missile { get; set; }

    /// <summary>
    /// 激光
    /// </summary>
    public int laser { get; set; }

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
    /// 血量
    /// </summary>
    public int hp { get; set; }
}
