/// <summary>
/// Gold-bought extra robot factory queue level, keyed by g_lv.
/// </summary>
public class cfg_lv_gold_barr
{
    public int g_lv { get; set; }
    public int g_add_max { get; set; }
    public int need_gold { get; set; }
}
