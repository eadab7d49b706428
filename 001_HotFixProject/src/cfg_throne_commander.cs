/// <summary>
/// Throne commander level row, keyed by lv.
/// </summary>
public class cfg_throne_commander
{
    public int lv { get; set; }
    public int exp { get; set; }
    public string need_lv { get; set; }    // "type|param|指挥官等级,..."
    public int ship_num { get; set; }    // 可上阵船数
}
