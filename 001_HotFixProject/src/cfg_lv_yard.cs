/// <summary>
/// Ship yard (guard port) level row, keyed by lv.
/// </summary>
public class cfg_lv_yard
{
    public int lv { get; set; }
    public int monst_max { get; set; }    // 守卫数量上限
    public int monst_lv_max { get; set; }    // 守卫等级上限
    public int monst_qua_max { get; set; }    // 守卫品质上限
    public int lvup_cost { get; set; }    // 守卫升级花费
    public string repair_cost { get; set; }    // 修理花费 id|count
}
