/// <summary>
/// One equipment slot row, giving the level at which each slot index unlocks.
/// </summary>
public class cfg_equip_slot
{
    /// <summary>
    /// 配置几号位出装槽
    /// </summary>
    public int equip_index { get; set; }

    /// <summary>
    /// 解锁等级
    /// </summary>
    public int lv { get; set; }
}
