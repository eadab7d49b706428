/// <summary>
/// Country level row, keyed by lv.
/// </summary>
public class cfg_lv_state
{
    public int lv { get; set; }
    public int exp { get; set; }
    public int store_metal { get; set; }
    public int store_crystal { get; set; }
}
