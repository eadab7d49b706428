/// <summary>
/// Robot factory upgrade row: level lv needs commander level ulv, items and time.
/// </summary>
public class cfg_lv_barr_upgrade
{
    public int lv { get; set; }
    public int ulv { get; set; }
    public int tip_ulv { get; set; }
    public string need_item { get; set; }
    public int total_ts { get; set; }
}
