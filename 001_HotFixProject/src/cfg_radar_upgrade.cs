/// <summary>
/// Radar upgrade level row, keyed by upgrade_lv.
/// </summary>
public class cfg_radar_upgrade
{
    public int upgrade_lv { get; set; }
    public int need_wire { get; set; }
    public int return_wire { get; set; }
    public bool extra_upgrade { get; set; }
    public int value_add_rate { get; set; }
}
