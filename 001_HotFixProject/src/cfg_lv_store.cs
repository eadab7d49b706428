/// <summary>
/// Warehouse level row.
/// </summary>
public class cfg_lv_store
{
    public int store_type { get; set; }
    public int store_lv { get; set; }
    public int store_max { get; set; }
    public int fight_mod { get; set; }
}
