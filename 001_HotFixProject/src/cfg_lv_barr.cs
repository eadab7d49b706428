/// <summary>
/// Robot factory (barracks) level row, keyed by barr_lv.
/// </summary>
public class cfg_lv_barr
{
    public int barr_lv { get; set; }
    public int barr_max { get; set; }    // 单队列最大数量
    public int barr_speed { get; set; }    // 每秒生产数
    public int barr_time { get; set; }    // 单队列最长时间(秒)
    public int free_queue { get; set; }    // 免费队列数
}
